// Stand-in for Unity's engine: UnityEngine.Input, KeyCode and the location service.
// No device here: keys are pressed only through Engine.PressKey, the mouse sits at
// Engine.MousePosition, and the location service is never enabled.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>();
        private static HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static HashSet<KeyCode> up = new HashSet<KeyCode>();
        private static readonly LocationService locationService = new LocationService();

        internal static void Reset()
        {
            pending.Clear();
            down = new HashSet<KeyCode>();
            up = new HashSet<KeyCode>();
        }

        internal static void Press(KeyCode key)
        {
            pending.Add(key);
        }

        // Keys pressed last frame are released this frame; keys pressed since go down.
        internal static void BeginFrame()
        {
            up = down;
            down = new HashSet<KeyCode>(pending);
            pending.Clear();
        }

        public static bool GetKey(KeyCode key) => down.Contains(key);
        /// <summary>
        /// A pressed key counts as held for one frame only, so GetKey and GetKeyDown agree here; in
        /// Unity GetKey stays true for as long as the key is held.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>
        /// Mouse buttons always read false in this stub, unlike Unity, which reports the real
        /// buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
        public static bool anyKey => down.Count > 0;
        public static bool anyKeyDown => down.Count > 0;
        public static Vector3 mousePosition => Engine.MousePosition;
        public static int touchCount => 0;
        public static bool multiTouchEnabled { get; set; }
        public static LocationService location => locationService;
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        Delete = 127,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Home = 278,
        End = 279,
        F1 = 282,
        LeftShift = 304,
        LeftControl = 306,
        Menu = 319,
        Mouse0 = 323,
        Mouse1 = 324
    }

    public enum LocationServiceStatus
    {
        Stopped = 0,
        Initializing = 1,
        Running = 2,
        Failed = 3
    }

    public struct LocationInfo
    {
        public float latitude { get; internal set; }
        public float longitude { get; internal set; }
        public float altitude { get; internal set; }
        public float horizontalAccuracy { get; internal set; }
        public float verticalAccuracy { get; internal set; }
        public double timestamp { get; internal set; }
    }

    // No location hardware: the user has not enabled it, and starting it fails.
    public class LocationService
    {
        public bool isEnabledByUser => false;
        public LocationServiceStatus status => LocationServiceStatus.Failed;
        public LocationInfo lastData => new LocationInfo();

        public void Start()
        {
        }

        public void Start(float desiredAccuracyInMeters)
        {
        }

        public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters)
        {
        }

        public void Stop()
        {
        }
    }
}
