using UnityEngine;

/// <summary>
/// SoundManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class SoundManager : UnitySingleton<SoundManager>
{
}
