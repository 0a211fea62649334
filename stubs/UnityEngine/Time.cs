// Stand-in for UnityEngine.Time: game time, advanced by PlayerLoop.Step. deltaTime is scaled by
// timeScale; inside FixedUpdate, deltaTime is fixedDeltaTime.
namespace UnityEngine
{
    public static class Time
    {
        static float dt, udt, t, ft;
        static bool inFixed;

        public static float deltaTime => inFixed ? fixedDeltaTime : dt;
        public static float time => inFixed ? ft : t;
        public static float unscaledDeltaTime => udt;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float delta)
        {
            frameCount++;
            udt = delta;
            // Unlike Unity, the delta is not capped by Time.maximumDeltaTime, so a long frame
            // passes its whole length on.
            dt = delta * timeScale;
            t += dt;
        }
        internal static void BeginFixed() { inFixed = true; ft += fixedDeltaTime; }
        internal static void EndFixed() => inFixed = false;
        internal static void Reset()
        {
            dt = udt = t = ft = 0f;
            inFixed = false;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }
}
