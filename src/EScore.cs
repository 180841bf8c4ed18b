/// <summary>
/// A grade, best first: the bounty window grades each day's quests by their place (UIXuanShang).
/// </summary>
public enum EScore
{
    S,
    A,
    B,
}
