// Stand-in for UnityEngine.MeshRenderer: the renderer of a 3D mesh.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
