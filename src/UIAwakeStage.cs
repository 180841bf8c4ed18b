/// <summary>
/// The awakening stage window. Only what the awakening window sets before opening it is in this
/// build.
/// </summary>
public class UIAwakeStage : UIWindow
{
    /// <summary>
    /// The awakening stage the window opens on.
    /// </summary>
    public static int wantStage;
}
