/// <summary>
/// Game-wide values.
/// </summary>
public static class Global
{
    /// <summary>
    /// The game type the app config names.
    /// </summary>
    public static int GameType_;

    static ulong serverTimeAtSet;
    static float realtimeAtSet;
    static bool serverTimeSet;

    /// <summary>
    /// The server's clock in milliseconds since 1970-01-01: the time last set from the server plus
    /// the time passed since. Until the server gives it, the machine's UTC clock.
    /// </summary>
    public static ulong ServerTime
    {
        get
        {
            if (!serverTimeSet)
                return (ulong)System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            return serverTimeAtSet + (ulong)((UnityEngine.Time.realtimeSinceStartup - realtimeAtSet) * 1000);
        }
        set
        {
            serverTimeAtSet = value;
            realtimeAtSet = UnityEngine.Time.realtimeSinceStartup;
            serverTimeSet = true;
        }
    }

    /// <summary>
    /// The server's clock in seconds since 1970-01-01.
    /// </summary>
    public static uint ServerTimeForSecond
    {
        get { return (uint)(ServerTime / 1000); }
    }

    /// <summary>
    /// Seconds the current room (copy) has left; 0 when it is over or left.
    /// </summary>
    public static int LifeTime;

    /// <summary>
    /// Where the main player's model is shown: the choose or create screen, or the game.
    /// </summary>
    public static CreateType MainCreateType = CreateType.NormalUse;
}

namespace Games.Global { }
