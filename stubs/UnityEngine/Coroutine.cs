// Stand-in for UnityEngine.Coroutine: a running coroutine (a stack of nested IEnumerators) owned
// by a MonoBehaviour; yielding it waits until it ends.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal readonly List<IEnumerator> stack = new List<IEnumerator>();
        internal object wait;
        internal int yieldFrame;
        internal int yieldFixedStep;
        internal float until;
        internal bool done;
    }
}
