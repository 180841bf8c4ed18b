using System.Collections.Generic;
using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: what a totem lottery draw gave (UILottery.totemMsg). Command 2025.
/// </summary>
public class MSGS2C_TOTEM_LOTTERY : MsgBase
{
    public const ushort CMD = 2025;

    /// <summary>
    /// Fragments got.
    /// </summary>
    [MemberAttribute(0)]
    public int suipian;
    [MemberAttribute(1)]
    public List<TotemLoResult> rewar = new List<TotemLoResult>();

    public MSGS2C_TOTEM_LOTTERY()
    {
        cmd = CMD;
    }
}
