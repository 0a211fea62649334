// Stand-in for A* Pathfinding's AstarData: the list of graphs of the scene's AstarPath.
using System;
using System.Collections.Generic;

namespace Pathfinding
{
    public class AstarData
    {
        public List<NavGraph> graphs = new List<NavGraph>();

        public IEnumerable<NavGraph> FindGraphsOfType(Type type)
        {
            foreach (NavGraph g in graphs)
                if (type.IsInstanceOfType(g))
                    yield return g;
        }
    }
}
