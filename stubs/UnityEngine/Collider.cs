// Stand-in for UnityEngine.Collider: a physics shape that Physics.Raycast tests when it is enabled
// and its object active. A plain Collider has no shape of its own and is never hit.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        // The distance along the ray (unit direction) at which it enters the shape; a ray that
        // starts inside the shape does not hit it.
        internal virtual bool Cast(Vector3 origin, Vector3 direction, out float distance)
        {
            distance = 0f;
            return false;
        }
    }
}
