/// <summary>
/// One row of a ranking (RelationUserListCmd).
/// </summary>
public class UserRankList
{
    /// <summary>
    /// Place, from 1.
    /// </summary>
    [MemberAttribute(0)]
    public int rank;
    /// <summary>
    /// The role's id (the family's id in the family ranking).
    /// </summary>
    [MemberAttribute(1)]
    public uint roleid;
    /// <summary>
    /// The role's name (the family's name in the family ranking).
    /// </summary>
    [MemberAttribute(2, 32)]
    public string szName;
    [MemberAttribute(3)]
    public uint level;
    /// <summary>
    /// The role's military rank (rank title) id.
    /// </summary>
    [MemberAttribute(4)]
    public uint junxianid;
    /// <summary>
    /// The value the ranking is by (fight power, floor, points, ...).
    /// </summary>
    [MemberAttribute(5)]
    public uint value;
}
