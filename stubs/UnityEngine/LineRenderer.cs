// Stand-in for UnityEngine.LineRenderer: a line through points, with colours at its two ends
// (kept, not drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        readonly List<Vector3> positions = new List<Vector3>();
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;

        public void SetColors(Color start, Color end)
        {
            startColor = start;
            endColor = end;
        }

        public void SetPosition(int index, Vector3 position)
        {
            while (positions.Count <= index) positions.Add(Vector3.zero);
            positions[index] = position;
        }
    }
}
