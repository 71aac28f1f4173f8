// Stand-in for the vehicle-physics package's follow camera: it holds the target and the follow
// distance and height that the game sets; there is no renderer to move.
using UnityEngine;

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour
	{
		public Transform target;
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings ();

		public class SmoothFollowSettings
		{
			public float distance;
			public float height;
		}
	}
}
