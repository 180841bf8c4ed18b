using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the reply to a change of the genie's shown form
/// (MSGC2S_PET_CHANGE_EVO): the form it shows now. Command 2094.
/// </summary>
public class MSGS2C_PET_CHANGE_EVO : MsgBase
{
    public const ushort CMD = 2094;

    [MemberAttribute(0)]
    public uint nModelID;

    public MSGS2C_PET_CHANGE_EVO()
    {
        cmd = CMD;
    }
}
