/// <summary>
/// How far the player's queue has come (DataManager.matchState).
/// </summary>
public enum MatchState
{
    MatchState_None = 0,
    MatchState_Matching,
    MatchState_Success,
}
