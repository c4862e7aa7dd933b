// Stand-in for the Unity engine: Time, game time advanced by the host's frame loop.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; } = 0.02f;
    }
}
