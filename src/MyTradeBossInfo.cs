/// <summary>
/// One player of a trade war boss's score list: the player's id, name and score.
/// </summary>
public class MyTradeBossInfo
{
    public uint roleID;
    public string rolename = string.Empty;
    public int rolescore;
}
