// Stand-in for A* Pathfinding's GraphNode: a walkable place of a graph, with its position and tag.
using UnityEngine;

namespace Pathfinding
{
    public class GraphNode
    {
        public Vector3 position;
        public uint Tag;
    }
}
