using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: level up a medal (UIMedal). Command 1022.
/// </summary>
public class MSGC2S_MEDAL_LEVELUP : MsgBase
{
    public const ushort CMD = 1022;

    [MemberAttribute(0)]
    public uint nMedalID;
    /// <summary>
    /// Goods index of the material.
    /// </summary>
    [MemberAttribute(1)]
    public int nStuffID;

    public MSGC2S_MEDAL_LEVELUP()
    {
        cmd = CMD;
    }
}
