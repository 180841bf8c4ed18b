/// <summary>
/// Where the main player's quest goal leads (Player.tragetquest): the map of the goal, kept when
/// the player is asked to enter it.
/// </summary>
public class QuestTarget
{
    /// <summary>
    /// The goal's map; 0 for none.
    /// </summary>
    public int TargetMapID;

    public void SetTargetMap(int mapID)
    {
        TargetMapID = mapID;
    }
}
