// Stand-in for Edelweiss.Coroutine's SafeCoroutine: a coroutine run by a MonoBehaviour that tells
// whether it is still running and can be stopped, even from inside itself.
using System.Collections;
using UnityEngine;

namespace Edelweiss.Coroutine
{
    public class SafeCoroutine
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        readonly UnityEngine.Coroutine coroutine;
        bool entered, ended;

        internal SafeCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            coroutine = owner.StartCoroutine(Run());
        }

        // True from its start until the routine has finished or been stopped, by Stop or by the
        // engine (its object destroyed or made inactive).
        public bool IsRunning => entered && !ended && (coroutine == null || !coroutine.done);

        public void Stop()
        {
            if (ended) return;
            ended = true;
            if (coroutine != null)
                owner.StopCoroutine(coroutine);
        }

        // Runs the routine step by step (the engine runs what it yields), noting when it ends.
        IEnumerator Run()
        {
            entered = true;
            while (routine.MoveNext())
            {
                if (ended) yield break;
                yield return routine.Current;
            }
            ended = true;
        }
    }
}
