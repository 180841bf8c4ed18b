/// <summary>
/// Fixed game settings.
/// </summary>
public static class OtherSetting
{
    /// <summary>
    /// Seconds between the asset manager's clean-ups of unused assets.
    /// </summary>
    public static float AutoClearAssetTime = 60f;

    /// <summary>
    /// The index (totem table) of the exp rune, the rune that is only fed to others.
    /// </summary>
    public static int ExpRuneIndex = 60000;
}
