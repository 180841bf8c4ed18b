/// <summary>
/// One goal of a quest: its text and how far the player is (current of final value).
/// </summary>
public class QuestVariable
{
    /// <summary>
    /// String id of the goal's text.
    /// </summary>
    public int m_nVarDesc;
    public int m_nCurrentValue;
    public int m_nFinalValue;
}
