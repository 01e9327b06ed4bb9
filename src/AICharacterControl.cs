using UnityEngine;

[RequireComponent(typeof (ThirdPersonCharacter))]
[RequireComponent(typeof (NavMeshAgent))]
public class AICharacterControl : MonoBehaviour
{
        public NavMeshAgent agent { get; private set; }             // the navmesh agent required for the path finding
        public ThirdPersonCharacter character { get; private set; } // the character we are controlling
        public Transform target;                                    // target to aim for
		private float dist;

        private void Start()
        {
                // get the components on the object we need ( should not be null due to require component so no need to check )
                agent = GetComponentInChildren<NavMeshAgent>();
                character = GetComponent<ThirdPersonCharacter>();

                // The agent moves the transform, while turning is left to
                // ThirdPersonCharacter.Move.
                agent.updateRotation = false;
                agent.updatePosition = true;
        }


        private void Update()
        {
				if (target != null) {
						dist = Vector3.Distance (transform.position, target.position);
						agent.SetDestination (target.position);
				
						// Within 2 units, speed drops 0.05 per frame to just under 0.7. Farther
						// out it returns to 1.
						if (dist < 2f) {
								if (agent.speed > 0.7f) {
										agent.speed -= 0.05f;
								}
						} else {
								agent.speed = 1f;
						}
				
				
						// The arrival radius is 0.3, and an exact zero distance does not count.
						// Clearing the target makes the door callback fire once per SetTarget.
						if (dist <= 0.3f && dist > 0) {
								if (VehiclesHandler.inTriggerPlayer_VehicleScript) {
										VehiclesHandler.inTriggerPlayer_VehicleScript.ReachedCarDoor ();
								}
								target = null;
						}

						character.Move (agent.desiredVelocity, false, false);
			} 
				else {
						character.Move (Vector3.zero, false, false);
				}

        }


        public void SetTarget(Transform target)
        {
                this.target = target;
        }
}
