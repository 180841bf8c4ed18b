using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: skill charges changed (UIBottomRight.UpdateSkillCharge). Command 2026.
/// </summary>
public class MSGS2C_UPDATESKILLCHARGE : MsgBase
{
    public const ushort CMD = 2026;

    public MSGS2C_UPDATESKILLCHARGE()
    {
        cmd = CMD;
    }
}
