/// <summary>
/// Teleports the main player to where a quest is done.
/// </summary>
public static class TransferManager
{
    /// <summary>
    /// Teleports the main player to the target of the quest of that group and id (type: the kind
    /// of teleport, 1 for a quest's target). The world's teleport and path finding are not in this
    /// build, so the player is not moved.
    /// </summary>
    public static void Transfer_Quest(int groupID, int questID, int type)
    {
    }

    /// <summary>
    /// Teleports the main player to the role (a monster or NPC) of that original name, a quest's
    /// goal. As Transfer_Quest above, the player is not moved.
    /// </summary>
    public static void Transfer_Quest(string orgName)
    {
    }
}
