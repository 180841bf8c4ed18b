/// <summary>
/// The elder scrolls window (the story's chapters). Only opening it on an elder is in this build.
/// </summary>
public class UIElderScrolls : UIWindow
{
    /// <summary>
    /// The elder the window shows when it opens.
    /// </summary>
    public static uint WantShowElderID;

    /// <summary>
    /// Opens the window on that elder.
    /// </summary>
    public static void OpenElderByID(uint elderID)
    {
        WantShowElderID = elderID;
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIElderScrolls);
    }
}
