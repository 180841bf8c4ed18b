using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the trade war's officers after an appointment or dismissal (answer to
/// MSGC2S_NEWFVF_APPOINT; TradeManager.warOfficials). Command 2113.
/// </summary>
public class MSGS2C_NEWFVF_APPOINT : MsgBase
{
    public const ushort CMD = 2113;

    [MemberAttribute(0)]
    public TradeWarOffcialInfo[] data;

    public MSGS2C_NEWFVF_APPOINT()
    {
        cmd = CMD;
    }
}
