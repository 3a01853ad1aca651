// Stand-in for the Unity engine's navigation (NavMeshAgent): keeps its destination; there is no
// navigation mesh here, so no path is ever found.
namespace UnityEngine
{
    public sealed class NavMeshAgent : Behaviour
    {
        public Vector3 destination { get; set; }
        public float speed { get; set; } = 3.5f;
        public bool hasPath { get { return false; } }
        public void Stop() { }
    }
}
