// Stand-in for UnityEngine.RaycastHit: what a ray cast hit: the collider, the point and its distance.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
    }
}
