// Stand-in for the ad network's package (UnityEngine.Advertisements): no ads can be had here.
// An ad counts as loaded until a test clears `loaded`; Show only says that it was shown.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool loaded = true;
		public static bool IsReady () => loaded;
		public static void Show () => Debug.Log ("ad shown");
	}
}
