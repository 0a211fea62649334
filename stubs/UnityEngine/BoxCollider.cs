// Stand-in for UnityEngine.BoxCollider: a box of the given size around center, in the object's own
// space (moved, turned and scaled with its transform).
using System;

namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override bool Cast(Vector3 origin, Vector3 direction, out float distance)
        {
            // In the box's space the ray keeps its length parameter: a point at t along it is the
            // world point at distance t.
            Vector3 o = transform.InverseTransformPoint(origin);
            Vector3 d = transform.InverseTransformPoint(origin + direction) - o;
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            distance = 0f;
            if (!Slab(o.x, d.x, center.x, size.x, ref enter, ref exit) || !Slab(o.y, d.y, center.y, size.y, ref enter, ref exit)
                || !Slab(o.z, d.z, center.z, size.z, ref enter, ref exit) || enter < 0f)
            {
                return false;
            }
            distance = enter;
            return true;
        }

        // Narrows [enter, exit] to where the ray is between the two faces across one axis.
        static bool Slab(float o, float d, float c, float s, ref float enter, ref float exit)
        {
            float lo = c - Math.Abs(s) / 2f, hi = c + Math.Abs(s) / 2f;
            if (d == 0f) return o >= lo && o <= hi;
            float a = (lo - o) / d, b = (hi - o) / d;
            enter = Math.Max(enter, Math.Min(a, b));
            exit = Math.Min(exit, Math.Max(a, b));
            return enter <= exit;
        }
    }
}
