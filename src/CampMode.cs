/// <summary>
/// The player's camp (Player.m_btCamp): 0 for none, then the clan and the alliance.
/// </summary>
public enum CampMode
{
    Clan = 1,
}
