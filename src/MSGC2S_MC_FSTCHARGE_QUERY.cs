using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: ask for the first-charge state (UITopRight_Btn). Command 1021.
/// </summary>
public class MSGC2S_MC_FSTCHARGE_QUERY : MsgBase
{
    public const ushort CMD = 1021;

    public MSGC2S_MC_FSTCHARGE_QUERY()
    {
        cmd = CMD;
    }
}
