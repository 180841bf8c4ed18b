using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: a quest of the main player was taken, changed, handed in or given up
/// (QuestManager.SetQuest; the reply to MSGC2S_SHELLOUTQUEST too). Its fields are QuestData's.
/// Command 2201.
/// </summary>
public class MSGS2C_QUEST_UPDATE : MsgBase
{
    public const ushort CMD = 2201;

    [MemberAttribute(0)]
    public uint groupID;
    [MemberAttribute(1)]
    public uint questID;
    [MemberAttribute(2)]
    public byte state;
    [MemberAttribute(3)]
    public uint timeRemain;
    [MemberAttribute(4)]
    public uint[] vars;

    public MSGS2C_QUEST_UPDATE()
    {
        cmd = CMD;
    }
}
