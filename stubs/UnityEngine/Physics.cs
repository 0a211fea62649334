// Stand-in for UnityEngine.Physics: ray casts against the colliders of the scene (enabled, on an
// active object whose layer is in the mask); the nearest one hit within the distance is the hit.
namespace UnityEngine
{
    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        /// <summary>
        /// Unlike Unity's Raycast, this has no trailing QueryTriggerInteraction parameter.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            bool hit = false;
            foreach (var go in World.objects)
            {
                if (go.destroyed || (layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy) continue;
                foreach (var c in go.components)
                {
                    if (c is Collider col && !col.destroyed && col.enabled && col.Cast(origin, dir, out float d) && d <= maxDistance && (!hit || d < hitInfo.distance))
                    {
                        hitInfo = new RaycastHit { collider = col, point = origin + dir * d, distance = d };
                        hit = true;
                    }
                }
            }
            return hit;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
            Raycast(origin, direction, out _, maxDistance, layerMask);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
    }
}
