// Stand-in for Edelweiss.Coroutine's StartSafeCoroutine: starts a SafeCoroutine on a MonoBehaviour.
using System.Collections;
using UnityEngine;

namespace Edelweiss.Coroutine
{
    public static class SafeCoroutineExtensions
    {
        public static SafeCoroutine StartSafeCoroutine(this MonoBehaviour owner, IEnumerator routine) =>
            new SafeCoroutine(owner, routine);
    }
}
