using Google.ProtocolBuffers;

/// <summary>
/// Ranking list, both ways: the client asks with nType and its trade name (UIRank.SendMsg, sent
/// without CRC); the server answers with the same class filled in. Command 101.
/// </summary>
public class RelationUserListCmd : MsgBase
{
    public const ushort CMD = 101;

    /// <summary>
    /// Ranking kind, ERANKLIST.
    /// </summary>
    [MemberAttribute(0)]
    public int nType;
    /// <summary>
    /// Asker's trade name.
    /// </summary>
    [MemberAttribute(1, 32)]
    public string szName;
    /// <summary>
    /// Asker's place, 0 when not ranked.
    /// </summary>
    [MemberAttribute(2)]
    public int rank;
    /// <summary>
    /// Rows in data.
    /// </summary>
    [MemberAttribute(3)]
    public int num;
    [MemberAttribute(4)]
    public UserRankList[] data;

    public RelationUserListCmd()
    {
        cmd = CMD;
    }
}
