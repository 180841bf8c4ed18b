using UnityEngine;

/// <summary>
/// MyScriptController: added by App at start; its members come with the screens that use them.
/// </summary>
public class MyScriptController : UnitySingleton<MyScriptController>
{
    /// <summary>
    /// Set while the game's script runs.
    /// </summary>
    public static bool startScript;
}
