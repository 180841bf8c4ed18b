/// <summary>
/// The server-opening activity window. CheckBeginActive tells whether the activity runs (the main
/// screen shows its button only then); HaveRedTip whether it has a reward waiting.
/// </summary>
public class UIBeginActive : UIWindow
{
    public static bool CheckBeginActive;
    public static bool HaveRedTip;
}
