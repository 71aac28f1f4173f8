// Stand-in for the game's wrapper of its ad networks (no ad service here): each call prints what
// it would show. A banner already showing is not shown again.
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager ();
	bool banner;

	public void showBanner ()
	{
		if (!banner)
			Debug.Log ("ad: banner shown");
		banner = true;
	}

	public void hideBanner ()
	{
		if (banner)
			Debug.Log ("ad: banner hidden");
		banner = false;
	}

	public void ShowInterstitail () => Debug.Log ("ad: interstitial shown");
	public void showUnityApplovinAdmob () => Debug.Log ("ad: full-screen ad shown");
}
