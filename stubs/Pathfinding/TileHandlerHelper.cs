// Stand-in for A* Pathfinding's TileHandlerHelper: applies the pending navmesh-cut changes to the
// recast graphs' tiles. No navmesh cut exists without the plug-in, so no change is ever pending.
using UnityEngine;

namespace Pathfinding
{
    public class TileHandlerHelper : MonoBehaviour
    {
        // Applies the pending tile changes now: there are none (see above).
        public void ForceUpdate()
        {
        }
    }
}
