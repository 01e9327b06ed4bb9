/*
 * Lets a traffic AI drive an animated walker. The AI's steering, brake and throttle are stored as
 * speed and direction, and Update passes them to Locomotion each frame, while the body's velocity
 * is reported back as the car speed.
 */
using Commons;
using UnityEngine;

public class PedestrianController : MonoBehaviour
{

	protected Animator animator;

	private float speed;
	public float direction;
	
	private Locomotion locomotion;

	private Rigidbody body;

	void Start ()
	{
		body = GetComponent<Rigidbody>();
		animator = GetComponent<Animator>();
		locomotion = new Locomotion(animator);

		TSTrafficAI aiCar = GetComponent<TSTrafficAI>();
		aiCar.OnUpdateAI = this.OnAIUpdate;
		aiCar.UpdateCarSpeed = this.UpdateSpeed;
	}

	void UpdateSpeed(out float carSpeed)
	{
		// The walking speed is reported to the AI as speed.
		carSpeed = body.velocity.magnitude;
	}

	void OnAIUpdate(float steering, float brake, float throttle, bool isUpSideDown)
	{
		// Throttle 0.8 with brake 0.3 gives speed 0.5, and more brake than throttle clamps to 0.
		speed = Mathf.Clamp01(throttle - brake);
		direction = steering;
	}
	
	void Update ()
	{
		if (animator)
		{
			if (body.constraints != RigidbodyConstraints.FreezeRotation)
			{
				body.constraints = RigidbodyConstraints.FreezeRotation;
			}
			locomotion.Do(speed, 45f * direction);
		}
	}
}
