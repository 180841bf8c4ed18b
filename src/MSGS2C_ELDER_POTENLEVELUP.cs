using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the reply to an elder's skill enchant upgrade
/// (MSGC2S_ELDER_POTENLEVELUP): the elder, the enchant and its level now. Command 2095.
/// </summary>
public class MSGS2C_ELDER_POTENLEVELUP : MsgBase
{
    public const ushort CMD = 2095;

    [MemberAttribute(0)]
    public int nElderID;
    [MemberAttribute(1)]
    public int nPotenID;
    [MemberAttribute(2)]
    public int nLevel;

    public MSGS2C_ELDER_POTENLEVELUP()
    {
        cmd = CMD;
    }
}
