// Replacement for the waypoint-mover asset's splineMove (SWS), written from its callers: moves its
// object along straight lines between the waypoints at speed, facing along the path.
using DG.Tweening;
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        // Set by the host, as the asset's path is in the inspector.
        public Vector3[] waypoints;
        public float speed = 5f;
        public Tween tween;

        public void StartMove()
        {
            float length = 0f;
            for (int i = 1; i < waypoints.Length; i++)
                length += Vector3.Distance(waypoints[i - 1], waypoints[i]);
            tween = new Tween(transform, length / speed, Place);
            tween.fullPosition = 0f;
        }

        void Place(float time)
        {
            float left = time * speed;
            for (int i = 1; i < waypoints.Length; i++)
            {
                float segment = Vector3.Distance(waypoints[i - 1], waypoints[i]);
                if (left <= segment || i == waypoints.Length - 1)
                {
                    transform.position = Vector3.MoveTowards(waypoints[i - 1], waypoints[i], left);
                    transform.rotation = Quaternion.LookRotation(waypoints[i] - waypoints[i - 1]);
                    return;
                }
                left -= segment;
            }
        }

        public void Pause(float seconds) => tween.playing = false;

        public void Resume() => tween.playing = true;
    }
}
