/*
 * Drives a VehicleController toward a target by following a NavMesh path. A coroutine recomputes
 * the path every half second, enabling the NavMeshAgent only around the CalculatePath call.
 * FixedUpdate steers toward the next path corner and picks forward or reverse from whether that
 * corner is ahead. It then turns these into throttle, brake and handbrake values for the
 * controller. Without isWaypoint the target is the player; with it, the target is set from
 * outside, as RacerWayPointsHandler does when a racer passes a waypoint.
 */
using UnityEngine;
using System.Collections;

namespace EVP
{
	/// <summary>
	/// Vehicle input for following path of game object.
	/// </summary>
	public class VehicleFollowInput : MonoBehaviour
	{
		public VehicleController vehicleController;
		public UnityEngine.NavMeshAgent navMeshAgent;
		public Transform targetTransform;
		public bool isWaypoint;
		public bool isStop;
		private Vector3 currentTargetPos;
		private UnityEngine.NavMeshPath navMeshPath;
		private Rigidbody gameObjectRigidBody;

		float steerInput = 0;
		float handbrakeInput = 0;
		float forwardInput = 0;
		float reverseInput = 0;
		/// <summary>
		/// Index of the corner last reached; the car heads for the corner after it.
		/// </summary>
		int currentLocationOnPath;
		void OnEnable ()
		{
			if (vehicleController == null) {
				vehicleController = GetComponent<VehicleController> ();
			}
			
			if (navMeshAgent == null) {
				navMeshAgent = GetComponent<UnityEngine.NavMeshAgent> ();
				// The coroutine enables the agent only while computing a path, so it is not left
				// enabled between queries.
				navMeshAgent.enabled = false;
			}

			gameObjectRigidBody = gameObject.GetComponent<Rigidbody>();
			if (!isWaypoint) {
				targetTransform = SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.transform;
			}
			// Disabling the component leaves its coroutine running, so the loop of an earlier
			// enable is stopped before a new one starts.
			StopAllCoroutines ();
			StartCoroutine (ResetNavMeshPath());
		}

		void RightForward(){
			steerInput = 1;
			forwardInput = 1;
			reverseInput = 0;
		}
		void LeftForward(){
			steerInput = -1;
			forwardInput = 1;
			reverseInput = 0;
		}
		void RightBack(){
			steerInput = 1;
			forwardInput = 0;
			reverseInput = 1;
		}
		void LeftBack(){
			steerInput = -1;
			forwardInput = 0;
			reverseInput = 1;
		}
		void FixedUpdate ()
		{
			if (vehicleController == null) {
				return;
			}
			if (targetTransform == null) {
				targetTransform = SingeltonBase<GameManager>.Instance.gameplayScript.playerHandler.transform;
			}
			handbrakeInput = 0;
			// Fewer than two corners means there is no path to follow, so the car holds the
			// handbrake.
			if (navMeshPath.corners.Length < 2) {
				handbrakeInput = 1.0f;
			} else if ((navMeshPath.corners.Length == 2) && (Vector3.Distance (navMeshPath.corners [0], navMeshPath.corners [1]) < 8)) {
				handbrakeInput = 1.0f;
			}else{
				handbrakeInput = 0;
			}

			// Steering is recomputed on about one physics step in ten; on other steps the previous
			// steer, forward and reverse values are reused.
			if (RandomBool (0.1f)) {
				if (currentLocationOnPath < navMeshPath.corners.Length - 1) {
					if (Vector3.Distance (transform.position, navMeshPath.corners [currentLocationOnPath + 1]) < 1) {
						currentLocationOnPath++;
						// Reaching the last corner returns before the inputs are written, so the
						// controller keeps the previous step's values.
						if (currentLocationOnPath == navMeshPath.corners.Length - 1) {
							return;
						}
					}
					
					handbrakeInput = 0;
					Vector3 targetDir = (navMeshPath.corners [currentLocationOnPath + 1] - transform.position).normalized;
					// With unit vectors, the dot product is roughly the sine of the angle to the
					// corner. Asin scaled by 2/π makes steer proportional to that angle: a corner
					// 30° to the right gives 0.5, then 1/3, and 90° gives 1.
					steerInput = Vector3.Dot (transform.right.normalized, targetDir);
					steerInput = Mathf.Asin (steerInput) * 2 / Mathf.PI;
					if (Vector3.Dot (transform.forward.normalized, targetDir) > 0) {
						forwardInput = 1.0f;
						reverseInput = 0;
						// When nearly stopped, a one-in-four chance makes the car back up with
						// opposite steering, which can free it when stuck.
						if (gameObjectRigidBody.velocity.magnitude < 1 && RandomBool(0.25f)) {
							steerInput = -steerInput;
							forwardInput = 0;
							reverseInput = 1.0f;
						}
					} else {
						// When the target is behind, the car reverses and mirrors the steer, since
						// a reversing car turns the other way for the same wheel angle.
						steerInput = -steerInput;
						forwardInput = 0;
						reverseInput = 1.0f;
						if (gameObjectRigidBody.velocity.magnitude < 1 && RandomBool(0.25f)) {
							steerInput = -steerInput;
							forwardInput = 1.0f;
							reverseInput = 0;
						}
					}
				} else {
					handbrakeInput = 1.0f;
				}
			}

			steerInput = Mathf.Clamp (steerInput, -1.0f, 1.0f);
			forwardInput = Mathf.Clamp01 (forwardInput);
			reverseInput = Mathf.Clamp01 (reverseInput);
			 	
			float throttle = 0;
			float brake = 0;

			float deadforwardInputZone = 0.1f;
			float deadreverseInputZone = 0.1f;
 			// Above 0.1 forward speed, forward input is throttle and reverse input acts as the
 			// brake. When slower, a reverse request drives backward with negative throttle.
 			if(vehicleController.speed > deadforwardInputZone){
				throttle = forwardInput;
				brake = reverseInput;
			}else if (reverseInput > deadreverseInputZone)
			{
				throttle = -reverseInput;
				brake = 0;
			}
			else if(forwardInput > deadreverseInputZone){
				// If forward is wanted while rolling backward faster than 0.1, the car brakes
				// first: speed -2 with forward 1 gives throttle 0 and brake 1. If no branch
				// matches, both stay 0.
				if (vehicleController.speed < -deadforwardInputZone)
				{
					throttle = 0;
					brake = forwardInput;
				}
				else
				{
					throttle = forwardInput;
					brake = 0;
				}
			}
			
			vehicleController.steerInput = steerInput;
			vehicleController.throttleInput = throttle;
			vehicleController.brakeInput = brake;
			vehicleController.handbrakeInput = handbrakeInput;
		}

		IEnumerator ResetNavMeshPath()
		{
			navMeshPath = new UnityEngine.NavMeshPath ();
			while(true){
				navMeshAgent.enabled = true;
				currentTargetPos = targetTransform.position;
				// Progress restarts at the first corner only when a path is found; otherwise the
				// previous index stays.
				if (navMeshAgent.CalculatePath (currentTargetPos, navMeshPath)) {
					currentLocationOnPath = 0;
				} 
				navMeshAgent.enabled = false;
				yield return new WaitForSeconds (0.5f);
			}
		}
		private bool RandomBool(float trueProbability)
		{
			if (Random.Range(0.0f, 1.0f) < trueProbability)
			{
				return true;
			}
			return false;
		}
	}
}
