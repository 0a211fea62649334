// Stand-in for Unity's player loop: PlayerLoop.Step(deltaTime) runs one frame (Time, Start,
// FixedUpdate at a fixed rate, Update, invokes, coroutines, the hooks, LateUpdate, destroys, scene
// switches); PlayerLoop.Reset() empties the engine between tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        // Run each frame after the coroutines and before LateUpdate (tweens, the UI...).
        public static readonly List<Action> hooks = new List<Action>();
        // Exceptions thrown by the game's messages, coroutines and invokes (logged, then the frame goes on).
        public static readonly List<Exception> errors = new List<Exception>();

        static double fixedAccumulator;

        public static void Step(float deltaTime)
        {
            Time.BeginFrame(deltaTime);
            Input.BeginFrame();
            World.RunStarts();
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.BeginFixed();
                World.RunMessage(m => m.FixedUpdate);
                World.fixedSteps++;
                World.RunFixedCoroutines();
                Time.EndFixed();
            }
            World.RunMessage(m => m.Update);
            World.RunInvokes();
            World.RunCoroutines();
            foreach (var h in hooks.ToArray())
            {
                try { h(); }
                catch (Exception e) { World.Report(e); }
            }
            World.RunMessage(m => m.LateUpdate);
            World.RunDestroys();
            World.RunSceneLoads();
            Input.EndFrame();
        }

        // Destroys every object (without calling their messages) and clears the engine's state:
        // Time, Input, Resources' cache, the quit flag, the errors. The hooks and the registered
        // scene set-ups stay.
        public static void Reset()
        {
            World.Clear();
            Time.Reset();
            Input.Reset();
            Resources.Reset();
            Application.Reset();
            errors.Clear();
            fixedAccumulator = 0;
        }
    }
}
