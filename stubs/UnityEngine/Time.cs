// Stand-in for Unity's engine: UnityEngine.Time. Values advance only with Engine.Frame(), by a
// fixed 1/30 s a frame, so runs repeat exactly (no wall clock).
namespace UnityEngine
{
    public static class Time
    {
        internal static double timeExact;
        internal static double unscaledTimeExact;
        internal static double realtimeSinceStartupExact;
        internal static float deltaTimeValue;
        internal static float unscaledDeltaTimeValue;
        internal static int frameCountValue;
        internal static float timeScaleValue = 1f;
        internal static float fixedDeltaTimeValue = 0.02f;
        internal static double levelLoadTime;

        internal static void Reset()
        {
            timeExact = 0;
            unscaledTimeExact = 0;
            realtimeSinceStartupExact = 0;
            deltaTimeValue = 0f;
            unscaledDeltaTimeValue = 0f;
            frameCountValue = 0;
            timeScaleValue = 1f;
            fixedDeltaTimeValue = 0.02f;
            levelLoadTime = 0;
            maximumDeltaTime = 1f / 3f;
            captureFramerate = 0;
        }

        internal static void Advance(float frameSeconds)
        {
            frameCountValue++;
            unscaledDeltaTimeValue = frameSeconds;
            deltaTimeValue = frameSeconds * timeScaleValue;
            timeExact += deltaTimeValue;
            unscaledTimeExact += frameSeconds;
            realtimeSinceStartupExact += frameSeconds;
        }

        public static float time => (float)timeExact;
        public static float deltaTime => deltaTimeValue;
        public static float unscaledTime => (float)unscaledTimeExact;
        public static float unscaledDeltaTime => unscaledDeltaTimeValue;
        public static float realtimeSinceStartup => (float)realtimeSinceStartupExact;
        public static float timeSinceLevelLoad => (float)(timeExact - levelLoadTime);
        /// <summary>
        /// Not smoothed here; Unity averages it over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTimeValue;
        public static int frameCount => frameCountValue;
        /// <summary>
        /// Same as time here; Unity advances it in steps of fixedDeltaTime.
        /// </summary>
        public static float fixedTime => (float)timeExact;

        public static float fixedDeltaTime
        {
            get { return fixedDeltaTimeValue; }
            set { fixedDeltaTimeValue = value; }
        }

        public static float timeScale
        {
            get { return timeScaleValue; }
            set { timeScaleValue = value < 0f ? 0f : value; }
        }

        public static float maximumDeltaTime { get; set; } = 1f / 3f;

        public static int captureFramerate { get; set; }
    }
}
