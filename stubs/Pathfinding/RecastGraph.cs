// Stand-in for A* Pathfinding's RecastGraph: a navmesh graph (its nodes are the navmesh's cells).
namespace Pathfinding
{
    public class RecastGraph : NavGraph
    {
    }
}
