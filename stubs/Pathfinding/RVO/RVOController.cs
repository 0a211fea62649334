// Stand-in for A* Pathfinding's RVOController, in the form this game customised it: the agent of a
// moving unit. Teleport puts it at a place; locked keeps others from pushing it. The game's own
// fields (distanceSol, distanceSolDoubleCheck: the height above the ground, 0 when standing on it;
// gravity, vol, lastPosition, resetLastPosAfterTransition, lgLink) are kept for the game, which
// reads and writes them.
using UnityEngine;

namespace Pathfinding.RVO
{
    public class RVOController : MonoBehaviour
    {
        public bool locked;

        public float distanceSol;
        public float distanceSolDoubleCheck;
        public bool gravity;
        public bool vol;
        public Vector3 lastPosition;
        public bool resetLastPosAfterTransition;
        public MonoBehaviour lgLink;

        public void Teleport(Vector3 position)
        {
            transform.position = position;
        }
    }
}
