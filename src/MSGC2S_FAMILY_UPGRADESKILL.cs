using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: upgrade a trade (family) skill (UITradeSkill). Command 1015.
/// </summary>
public class MSGC2S_FAMILY_UPGRADESKILL : MsgBase
{
    public const ushort CMD = 1015;

    [MemberAttribute(0)]
    public int skillid;

    public MSGC2S_FAMILY_UPGRADESKILL()
    {
        cmd = CMD;
    }
}
