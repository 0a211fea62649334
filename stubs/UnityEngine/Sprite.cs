// Stand-in for UnityEngine.Sprite: a named image (usually a part of a sprite sheet).
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
