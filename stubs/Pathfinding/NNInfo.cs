// Stand-in for A* Pathfinding's NNInfo: the answer of AstarPath.GetNearest (the nearest node).
namespace Pathfinding
{
    public struct NNInfo
    {
        public GraphNode node;
    }
}
