/// <summary>
/// The effects a piece of worn equipment shows: the rim and (on weapons) the added effect its
/// strengthen level gives, and the light its suit level gives; null where none shows.
/// </summary>
public class EffectEquipInfo
{
    public EffectLevelInfo rim;
    public EffectLevelInfo addEffect;
    public EffectLevelInfo light;

    /// <summary>
    /// Shows the strengthen level's effect: its rim, and on a weapon its added effect.
    /// </summary>
    public void UpdateEffectStar(EffectLevelInfo level, bool isWeapon)
    {
        rim = level;
        if (isWeapon)
            addEffect = level;
    }

    /// <summary>
    /// Shows the suit level's light.
    /// </summary>
    public void UpdateEffectSuit(EffectLevelInfo level)
    {
        light = level;
    }

    public void ClearRim()
    {
        rim = null;
    }

    public void ClearAddEffect()
    {
        addEffect = null;
    }

    public void ClearLight()
    {
        light = null;
    }
}
