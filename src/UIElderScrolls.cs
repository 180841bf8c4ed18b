using System.Collections.Generic;

/// <summary>
/// The elder scrolls window (the story's chapters). Only opening it on an elder, and the state its
/// rows (Item_Elder) read, are in this build.
/// </summary>
public class UIElderScrolls : UIWindow
{
    /// <summary>
    /// The elder the window shows when it opens.
    /// </summary>
    public static uint WantShowElderID;

    /// <summary>
    /// The elders whose skill book has an enchant the player can level up now (their red dots).
    /// </summary>
    public static List<uint> BookCanUpList = new List<uint>();

    /// <summary>
    /// The elder just opened, whose row stays locked until its unlock has been shown; 0 for none.
    /// </summary>
    public static uint NewElderID;

    /// <summary>
    /// Opens the window on that elder.
    /// </summary>
    public static void OpenElderByID(uint elderID)
    {
        WantShowElderID = elderID;
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIElderScrolls);
    }
}
