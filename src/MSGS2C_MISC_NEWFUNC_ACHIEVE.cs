using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the feature the preview window (UINewFunction) now announces
/// (DataManager.newFunctionID; 0: none), the reply to MSGC2S_MISC_NEWFUNC_ACHIEVE too. Command 2204.
/// </summary>
public class MSGS2C_MISC_NEWFUNC_ACHIEVE : MsgBase
{
    public const ushort CMD = 2204;

    [MemberAttribute(0)]
    public uint nID;

    public MSGS2C_MISC_NEWFUNC_ACHIEVE()
    {
        cmd = CMD;
    }
}
