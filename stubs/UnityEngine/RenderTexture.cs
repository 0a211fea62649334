// Stand-in for UnityEngine.RenderTexture: a texture a camera draws into (nothing is drawn).
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
    }
}
