// Stand-in for A* Pathfinding's NavGraph: a graph of walkable nodes.
using System;
using System.Collections.Generic;

namespace Pathfinding
{
    public class NavGraph
    {
        public List<GraphNode> nodes = new List<GraphNode>();

        // Calls action on each node, stopping when it returns false.
        public void GetNodes(Func<GraphNode, bool> action)
        {
            foreach (GraphNode n in nodes.ToArray())
                if (!action(n))
                    return;
        }
    }
}
