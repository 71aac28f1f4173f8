using UnityEngine;

/// <summary>
/// Drives a humanoid from TSTrafficAI output, turning the AI's car-style inputs into an animator
/// speed and a turn direction.
/// </summary>
public class PedestrianController : MonoBehaviour {

    protected Animator animator;//Protected means only this script and its descendents can see this variable

    private float speed = 0;

    public float direction = 0;

    /// <summary>
    /// Locomotion class encapsulates a lot of the logic for moving the character around
    /// </summary>
    private Locomotion locomotion;

    /// <summary>
    /// The main rigid body
    /// </summary>
    private Rigidbody body;

    private void Start()
    {
        body = GetComponent<Rigidbody>();   

		animator = GetComponent<Animator>();

        locomotion = new Locomotion(animator);
		
		// Without a TSTrafficAI on this object, GetComponent returns null and the next line
		// throws.
		TSTrafficAI ai = GetComponent<TSTrafficAI>();
		
		//Setup the external callback function
		ai.OnUpdateAI = OnAIUpdate;//we want to know when the ai has finished setting its input variables

        ai.UpdateCarSpeed = UpdateSpeed;
    }

    //Get current car speed, provides this path to the AI
    private void UpdateSpeed(out float carSpeed)
    {
        carSpeed = body.velocity.magnitude;
    }

    /// <summary>
    /// Example: throttle 0.8 and brake 0.3 give speed 0.5. A brake at or above the throttle gives
    /// 0.
    /// </summary>
    private void OnAIUpdate(float steering, float brake, float throttle, bool isUpSideDown)
    {
        //Since it is a humanoid, we pass the throttle as a speed value to the character
        this.speed = Mathf.Clamp01(throttle - brake);

        //The turn acceleration value is passed as direction to the character
        this.direction = steering;
    }

    // Update is called once per frame
    void Update()
    {
        if (animator)//If the animator is null, do nothing
        {
            // Rotation stays frozen so physics cannot tip the character. The check avoids
            // rewriting the value every frame.
            if (body.constraints!=RigidbodyConstraints.FreezeRotation)
            {
                body.constraints = RigidbodyConstraints.FreezeRotation;
            }

            // Steering is scaled by 45. A steering of 1 becomes 45, and -0.5 becomes -22.5.
            locomotion.Do(this.speed, 45.0f * this.direction);
        }
    }
}
