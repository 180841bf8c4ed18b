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

    /// <summary>
    /// The index (goods table) of the enchant scheme the no-goods tip points to when the player
    /// has no scheme to enchant with (UIEnchant).
    /// </summary>
    public static int DrawingIndex = 70001;

    /// <summary>
    /// The family red packets a player may grab a day (the player's script value
    /// getredpacketcount counts them).
    /// </summary>
    public static int MaxHongBao = 5;
}
