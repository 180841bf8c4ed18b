/// <summary>
/// Where a role (a monster or NPC, by its original name) is found: the map it is on.
/// </summary>
public class PosItem
{
    public int mapid;
}
