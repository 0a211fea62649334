// Stand-in for UnityEngine.UI.RawImage: a texture on the screen.
namespace UnityEngine.UI
{
    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }
}
