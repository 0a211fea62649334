// Stand-in for UnityEngine.Transform: position and place in the hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get => parentT; set => SetParent(value); }
        public void SetParent(Transform p)
        {
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
    }
}
