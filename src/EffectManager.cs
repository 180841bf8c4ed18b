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
}
