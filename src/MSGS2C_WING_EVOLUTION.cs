using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: a wing refine's result, the answer to MSGC2S_WING_EVOLUTION: above 0 when
/// it took, and the worn wing's HP and raise rate now. Command 3066.
/// </summary>
public class MSGS2C_WING_EVOLUTION : MsgBase
{
    public const ushort CMD = 3066;

    [MemberAttribute(0)]
    public int nResult;
    [MemberAttribute(1)]
    public int nHP;
    [MemberAttribute(2)]
    public int nRaiseRate;

    public MSGS2C_WING_EVOLUTION()
    {
        cmd = CMD;
    }
}
