using UnityEngine;

/// <summary>
/// EffectManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class EffectManager : UnitySingleton<EffectManager>
{

    /// <summary>
    /// Plays that effect on the role (at bind point bindPos, for time seconds). Effects draw
    /// nothing in this build, so there is nothing to play.
    /// </summary>
    public void PlaySimpleOnRole(int effectID, Role role, int bindPos, float time)
    {
    }

    /// <summary>
    /// The asset name of each effect, by effect id; empty until an effect table is loaded.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, string> effectNames = new System.Collections.Generic.Dictionary<int, string>();

    /// <summary>
    /// The asset name of that effect; empty when the game knows no such effect.
    /// </summary>
    public string GetEffectNameByID(int effectID)
    {
        string name;
        return effectNames.TryGetValue(effectID, out name) ? name : string.Empty;
    }
}
