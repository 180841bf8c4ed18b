/// <summary>
/// What the player is queued for (DataManager.matchType).
/// </summary>
public enum GameMatchType
{
    MatchType_None = 0,
    MatchType_Battle,
    MatchType_Duplication,
    MatchType_ArenaPVP,
}
