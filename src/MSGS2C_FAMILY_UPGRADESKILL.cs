using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: a trade (family) skill's level after an upgrade (answer to
/// MSGC2S_FAMILY_UPGRADESKILL; TradeManager.tradeSkillLevels). Command 2111.
/// </summary>
public class MSGS2C_FAMILY_UPGRADESKILL : MsgBase
{
    public const ushort CMD = 2111;

    [MemberAttribute(0)]
    public int skillid;
    [MemberAttribute(1)]
    public int level;

    public MSGS2C_FAMILY_UPGRADESKILL()
    {
        cmd = CMD;
    }
}
