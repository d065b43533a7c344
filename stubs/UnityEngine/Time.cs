// Stand-in for the Unity engine, not the engine: game time, in fixed frames of 1/60 s.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime => Engine.FrameTime * timeScale;
    }
}
