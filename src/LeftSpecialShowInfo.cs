/// <summary>
/// What the left panel shows on a special map in place of quests and team: the number of text
/// lines (0 for none) and the string id of each.
/// </summary>
public class LeftSpecialShowInfo
{
    public int LabNum;
    public int LabDes1;
    public int LabDes2;
}
