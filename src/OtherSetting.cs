/// <summary>
/// Fixed game settings.
/// </summary>
public static class OtherSetting
{
    /// <summary>
    /// Seconds between the asset manager's clean-ups of unused assets.
    /// </summary>
    public static float AutoClearAssetTime = 60f;
}
