// Replacement for the waypoint-mover asset's navMove (SWS), written from its callers: Stop halts its NavMeshAgent.
using UnityEngine;
using UnityEngine.AI;

namespace SWS
{
    public class navMove : MonoBehaviour
    {
        public void Stop() => GetComponent<NavMeshAgent>().isStopped = true;
    }
}
