using UnityEngine;

/// <summary>
/// EffectManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class EffectManager : UnitySingleton<EffectManager>
{
}
