// Stand-in for UnityEngine.SerializeField: a non-public field that a scene or prefab holds.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
