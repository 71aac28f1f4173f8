// Stand-in for the animation helper that turns a speed and a direction into the animator's
// float parameters Speed and Direction.
using UnityEngine;

public class Locomotion
{
	readonly Animator animator;

	public Locomotion (Animator animator)
	{
		this.animator = animator;
	}

	public void Do (float speed, float direction)
	{
		animator.SetFloat ("Speed", speed);
		animator.SetFloat ("Direction", direction);
	}
}
