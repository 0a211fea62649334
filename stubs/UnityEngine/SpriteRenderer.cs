// Stand-in for UnityEngine.SpriteRenderer: the renderer of a 2D sprite; keeps its sprite and tint.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }
}
