using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: level up an elder's potential skill (UIElderSkillUP). Command 1011.
/// </summary>
public class MSGC2S_ELDER_POTENLEVELUP : MsgBase
{
    public const ushort CMD = 1011;

    [MemberAttribute(0)]
    public int nElderID;
    [MemberAttribute(1)]
    public int nPotenID;
    /// <summary>
    /// Booster goods index, 0 for none.
    /// </summary>
    [MemberAttribute(2)]
    public int nStuffID;

    public MSGC2S_ELDER_POTENLEVELUP()
    {
        cmd = CMD;
    }
}
