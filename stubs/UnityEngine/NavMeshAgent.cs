// Stand-in for the Unity engine (UnityEngine): NavMeshAgent. There is no nav mesh: every destination is reachable in a
// straight line (path complete), and an agent that is not stopped moves its object toward the destination at its
// speed each frame (EngineLoop moves the agents after Update).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum NavMeshPathStatus
    {
        PathComplete = 0,
        PathPartial = 1,
        PathInvalid = 2
    }

    public enum ObstacleAvoidanceType
    {
        NoObstacleAvoidance = 0,
        LowQualityObstacleAvoidance = 1,
        MedQualityObstacleAvoidance = 2,
        GoodQualityObstacleAvoidance = 3,
        HighQualityObstacleAvoidance = 4
    }

    public sealed class NavMeshAgent : Behaviour
    {
        private static readonly List<NavMeshAgent> s_Agents = new List<NavMeshAgent>();
        private bool m_HasPath;
        private bool m_Stopped;
        private Vector3 m_Destination;

        public NavMeshAgent() { s_Agents.Add(this); }

        public float speed { get; set; } = 3.5f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float baseOffset { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public bool updateRotation { get; set; } = true;
        public bool updatePosition { get; set; } = true;
        public Vector3 velocity { get; set; }
        public bool hasPath { get { return m_HasPath; } }
        /// <summary>
        /// Always false in this stub. In Unity it is true while a path set by SetDestination is
        /// still being computed.
        /// </summary>
        public bool pathPending { get { return false; } }
        public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }

        public Vector3 destination
        {
            get { return m_Destination; }
            set { SetDestination(value); }
        }

        public float remainingDistance
        {
            get { return m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0f; }
        }

        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            m_HasPath = true;
            return true;
        }

        public void Stop() { m_Stopped = true; velocity = Vector3.zero; }
        public void Stop(bool stopUpdates) { Stop(); }
        public void Resume() { m_Stopped = false; }

        public void Move(Vector3 offset) { transform.position += offset; }

        /// <summary>Moves every running agent toward its destination.</summary>
        internal static void TickAll(float dt)
        {
            foreach (NavMeshAgent a in s_Agents.ToArray())
            {
                if (a.m_Destroyed) { s_Agents.Remove(a); continue; }
                if (!a.isActiveAndEnabled || !a.m_HasPath || a.m_Stopped || !a.updatePosition) continue;
                Vector3 pos = a.transform.position;
                Vector3 to = a.m_Destination - pos;
                float dist = to.magnitude;
                if (dist <= a.stoppingDistance || dist < 1e-4f)
                {
                    a.velocity = Vector3.zero;
                    continue;
                }
                // The agent moves at full speed from its first frame. acceleration is never read
                // here, unlike Unity, where the agent speeds up and slows down by it.
                float step = Mathf.Min(a.speed * dt, dist - a.stoppingDistance);
                Vector3 dir = to / dist;
                a.transform.position = pos + dir * step;
                a.velocity = dt > 0f ? dir * (step / dt) : Vector3.zero;
                if (a.updateRotation && (dir.x != 0f || dir.z != 0f))
                    a.transform.rotation = Quaternion.LookRotation(new Vector3(dir.x, 0f, dir.z));
            }
        }
    }
}
