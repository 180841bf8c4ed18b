using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the main player's new amount of one currency
/// (NetManager.OnMoneyChange). Command 2102.
/// </summary>
public class MSGS2C_MONEY_CHANGE : MsgBase
{
    public const ushort CMD = 2102;

    [MemberAttribute(0)]
    public EMoneyList type;
    [MemberAttribute(1)]
    public uint value;

    public MSGS2C_MONEY_CHANGE()
    {
        cmd = CMD;
    }
}
