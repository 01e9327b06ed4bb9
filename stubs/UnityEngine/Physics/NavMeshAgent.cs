// Stand-in for UnityEngine.NavMeshAgent, NavMeshPath and NavMeshObstacle: the agent walks a straight line to its destination.
namespace UnityEngine
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public bool updatePosition = true;
        public bool updateRotation = true;

        Vector3 target;
        bool hasTarget;

        public Vector3 destination
        {
            get { return target; }
            set { SetDestination(value); }
        }

        // Full speed toward the destination until within stoppingDistance, then zero.
        public Vector3 desiredVelocity
        {
            get
            {
                if (!hasTarget) return Vector3.zero;
                Vector3 toTarget = target - transform.position;
                if (toTarget.magnitude <= stoppingDistance) return Vector3.zero;
                return toTarget.normalized * speed;
            }
        }

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasTarget = true;
            return true;
        }

        // The straight path: from here to the target.
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            path.corners = new[] { transform.position, targetPosition };
            return true;
        }

        /// <summary>
        /// Unity's agent follows a NavMesh path with acceleration and avoidance; this one moves
        /// straight at constant speed, through obstacles, and stops stoppingDistance short.
        /// </summary>
        void Update()
        {
            if (!hasTarget) return;
            Vector3 position = transform.position;
            Vector3 toTarget = target - position;
            float distance = toTarget.magnitude;
            if (distance <= stoppingDistance) return;
            if (updateRotation && (toTarget.x != 0f || toTarget.z != 0f))
                transform.LookAt(new Vector3(target.x, position.y, target.z));
            if (updatePosition)
                transform.position = position + toTarget / distance * Mathf.Min(speed * Time.deltaTime, distance - stoppingDistance);
        }
    }

    public class NavMeshPath
    {
        public Vector3[] corners = new Vector3[0];
    }

    public class NavMeshObstacle : Behaviour
    {
    }
}
