using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: assign property points of an equipment (UIGoodsTipEquip). Command 1045.
/// </summary>
public class MSGC2S_PROPERTY_ASSIGNPOINT : MsgBase
{
    public const ushort CMD = 1045;

    [MemberAttribute(0)]
    public uint EquipID;
    /// <summary>
    /// Entries in mInfo.
    /// </summary>
    [MemberAttribute(1)]
    public uint num;
    [MemberAttribute(2)]
    public MsgAddPiointInfo[] mInfo;

    public MSGC2S_PROPERTY_ASSIGNPOINT()
    {
        cmd = CMD;
    }
}
