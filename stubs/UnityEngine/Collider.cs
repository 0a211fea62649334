// Stand-in for UnityEngine.Collider: a physics shape (there is no physics world; it only keeps
// whether it is enabled).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
}
