// Stand-in for UnityEngine.Time: each frame of the host advances the clock by a fixed step.
namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The host's fixed frame step: 60 frames a second.</summary>
        public const float FrameStep = 1f / 60f;

        public static float deltaTime => frameCount == 0 ? 0f : FrameStep;

        public static float time { get; private set; }

        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            time = frameCount * FrameStep;
        }

        internal static void Restart()
        {
            frameCount = 0;
            time = 0f;
        }
    }

    /// <summary>Stand-in for UnityEngine.Input: keys the host presses for a frame.</summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return EngineHost.IsPressed(key);
        }
    }

    public enum KeyCode
    {
        None = 0,
        Q = 113,
        W = 119
    }
}
