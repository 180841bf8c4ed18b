using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the step of the awakening stage the player is on (its script value
/// OccStageStep), the answer to MSGC2S_MISC_OCCSTAGE_STEP. Command 3028.
/// </summary>
public class MSGS2C_MISC_OCCSTAGE_STEP : MsgBase
{
    public const ushort CMD = 3028;

    [MemberAttribute(0)]
    public int nStep;

    public MSGS2C_MISC_OCCSTAGE_STEP()
    {
        cmd = CMD;
    }
}
