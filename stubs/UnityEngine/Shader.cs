// Stand-in for UnityEngine.Shader: a shader asset, known by name only.
namespace UnityEngine
{
    public class Shader : Object
    {
    }
}
