// Stand-in for UnityEngine.Time: the simulated clock that EngineLoop advances by a fixed step a frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static double now, real;
        internal static int frames;
        public static float time => (float)now;
        public static float deltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float dt) { frames++; deltaTime = dt * timeScale; now += deltaTime; real += dt; }
    }
}
