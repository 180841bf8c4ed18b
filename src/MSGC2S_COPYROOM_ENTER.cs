using Google.ProtocolBuffers;

/// <summary>
/// Client to game server: enter a copy room (UIElderBaseSkill). Command 1007.
/// </summary>
public class MSGC2S_COPYROOM_ENTER : MsgBase
{
    public const ushort CMD = 1007;

    /// <summary>
    /// Room id.
    /// </summary>
    [MemberAttribute(0)]
    public int index;

    public MSGC2S_COPYROOM_ENTER()
    {
        cmd = CMD;
    }
}
