/// <summary>
/// The main player's auto-fight choices, kept on the player (Player.autoFightSetting): accept team
/// invitations, revive by itself, and spend gems to revive.
/// </summary>
public class AutoFightSetting
{
    public bool agreeTeam;
    public bool AutoReborn;
    public bool UseGem;
}
