// Stand-in for UnityEngine.HideInInspector: a field the editor does not show (so a scene cannot set
// it: it gets no placeholder).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
