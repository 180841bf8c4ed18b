/// <summary>
/// The role a private chat is with: its name, id, level and rank (junxian) id.
/// </summary>
public class UIChatRoleInfo
{
    public string name;
    public uint id;
    public uint level;
    public uint junxianid;

    public UIChatRoleInfo(string name, uint id, uint level, uint junxianid)
    {
        this.name = name;
        this.id = id;
        this.level = level;
        this.junxianid = junxianid;
    }
}
