// Stand-in for A* Pathfinding's AIPath: each frame while enabled, with a target and canMove, moves
// its transform straight toward the target at speed (turning to face its way at turningSpeed)
// until it is within endReachedDistance; TargetReached then says it has arrived.
using System;
using UnityEngine;

namespace Pathfinding
{
    public class AIPath : MonoBehaviour
    {
        public Transform target;
        public float speed = 3f;
        public float turningSpeed = 5f;
        public float endReachedDistance = 0.2f;
        public bool canMove = true;

        public bool TargetReached { get; private set; }

        void Update()
        {
            if (target == null)
            {
                TargetReached = false;
                return;
            }
            Vector3 way = target.position - transform.position;
            float distance = way.magnitude;
            if (canMove && distance > endReachedDistance)
            {
                float step = Math.Min(speed * Time.deltaTime, distance - endReachedDistance);
                transform.position += way / distance * step;
                distance -= step;
                Face(way);
            }
            TargetReached = distance <= endReachedDistance;
        }

        // Turns about the vertical axis toward the way it goes, by turningSpeed * deltaTime of the turn.
        void Face(Vector3 way)
        {
            if (way.x == 0f && way.z == 0f) return;
            Vector3 e = transform.eulerAngles;
            float yaw = (float)(Math.Atan2(way.x, way.z) * 180.0 / Math.PI);
            float turn = (yaw - e.y) % 360f;
            if (turn > 180f) turn -= 360f;
            else if (turn < -180f) turn += 360f;
            e.y += turn * Math.Min(1f, turningSpeed * Time.deltaTime);
            transform.eulerAngles = e;
        }
    }
}
