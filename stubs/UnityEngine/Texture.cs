// Stand-in for UnityEngine.Texture: an image asset (no pixels are kept).
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
