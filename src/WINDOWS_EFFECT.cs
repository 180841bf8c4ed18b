/// <summary>
/// Screen effects of MSGS2C_WINDOWSEFFECT.nType. The values are on the wire: never renumber them;
/// add new ones with new numbers.
/// </summary>
public enum WINDOWS_EFFECT
{
    SHAKE_SCREEN = 1,
    MIST_SCREEN = 2,
    BOUNCY = 3,
    TIMELAPSE = 4,
}
