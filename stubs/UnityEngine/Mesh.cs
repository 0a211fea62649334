// Stand-in for UnityEngine.Mesh: a named 3D shape (no geometry is kept).
namespace UnityEngine
{
    public class Mesh : Object
    {
    }
}
