// Stand-in for A* Pathfinding's AstarPath: the scene's pathfinding object (AstarPath.active once
// awake), holding the graphs and finding the graph node nearest to a point.
using UnityEngine;
using Pathfinding;

public class AstarPath : MonoBehaviour
{
    public static AstarPath active;

    public AstarData astarData = new AstarData();

    void Awake()
    {
        active = this;
    }

    // The node of any graph nearest to position (node null when the graphs hold no node).
    public NNInfo GetNearest(Vector3 position)
    {
        NNInfo best = new NNInfo();
        float bestDistance = float.MaxValue;
        foreach (NavGraph graph in astarData.graphs)
        {
            graph.GetNodes(node =>
            {
                float d = Vector3.Distance(position, node.position);
                if (d < bestDistance)
                {
                    bestDistance = d;
                    best.node = node;
                }
                return true;
            });
        }
        return best;
    }
}
