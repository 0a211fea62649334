// Stand-in for DOTween's DOTween class: keeps the live tweens and steps them once per engine frame
// over game time (Time.deltaTime); a tween whose target was destroyed is killed, and one that
// throws is reported as the engine reports errors and killed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        // Hooks the tween step into the engine's frame step (once).
        public static void Init()
        {
            if (hooked) return;
            hooked = true;
            PlayerLoop.hooks.Add(Step);
        }

        // Kills the tweens of this target; with complete, they first jump to their end and call OnComplete.
        public static int Kill(object target, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.active && ReferenceEquals(t.target, target))
                {
                    t.Kill(complete);
                    n++;
                }
            }
            return n;
        }

        internal static void Add(Tween t)
        {
            Init();
            tweens.Add(t);
        }

        internal static void Remove(Tween t) => tweens.Remove(t);

        static void Step()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active) continue;
                if (t.target is UnityEngine.Object o && o == null)
                {
                    t.Kill(false);
                    continue;
                }
                try
                {
                    t.Advance(dt);
                }
                catch (Exception e)
                {
                    World.Report(e);
                    t.Kill(false);
                }
            }
        }
    }
}
