// Stand-ins for the traffic package: its AI, which drives a car or a walker through two
// callbacks, and its wheel, whose values the physics would set and read.
using System;
using UnityEngine;

public class TSTrafficAI : MonoBehaviour
{
	public delegate void UpdateAIHandler (float steering, float brake, float throttle, bool isUpSideDown);
	public delegate void CarSpeedHandler (out float speed);

	public UpdateAIHandler OnUpdateAI;
	public CarSpeedHandler UpdateCarSpeed;
	public float maxSpeed = 2;
	public Transform waypoint;

	/// <summary>Throttles up below maxSpeed and brakes above it, in proportion, and steers toward the waypoint: 45 degrees off gives full lock.</summary>
	void FixedUpdate ()
	{
		float speed = 0;
		UpdateCarSpeed?.Invoke (out speed);
		float throttle = Mathf.Clamp01 ((maxSpeed - speed) / maxSpeed);
		float brake = Mathf.Clamp01 ((speed - maxSpeed) / maxSpeed);
		float steering = 0;
		Vector3 angles = transform.rotation.eulerAngles;
		if (waypoint != null && waypoint.position != transform.position) {
			Vector3 way = waypoint.position - transform.position;
			double angle = Math.Atan2 (way.x, way.z) * 180 / Math.PI - angles.y;
			angle = ((angle % 360) + 540) % 360 - 180;
			steering = (float)Math.Clamp (angle / 45, -1, 1);
		}
		bool isUpSideDown = Math.Cos (angles.x * Math.PI / 180) * Math.Cos (angles.z * Math.PI / 180) < 0;
		OnUpdateAI?.Invoke (steering, brake, throttle, isUpSideDown);
	}
}

public class TSSimpleCar_Wheel : MonoBehaviour
{
	public float compression;
	public float AntiRollBarForce;
}
