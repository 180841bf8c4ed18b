using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: get out of the main building (UIBottom_new). Command 1010.
/// </summary>
public class MSGC2S_DISMOUNTBUILDING : MsgBase
{
    public const ushort CMD = 1010;

    [MemberAttribute(0)]
    public uint buildingID;
    [MemberAttribute(1)]
    public int seatID;

    public MSGC2S_DISMOUNTBUILDING()
    {
        cmd = CMD;
    }
}
