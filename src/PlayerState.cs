/// <summary>
/// The main player's state as the screens see it.
/// </summary>
public static class PlayerState
{
    /// <summary>
    /// Fight while the main player fights (auto-fight on), else Normal.
    /// </summary>
    public static EPlayerState GetPlayerState()
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player != null && (player.bAutoFight || player.bAutoFightTemp))
            return EPlayerState.Fight;
        return EPlayerState.Normal;
    }
}
