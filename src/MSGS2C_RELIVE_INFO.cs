using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: the main player died: who killed it and how it may revive
/// (UIReborn.ShowReborn). Command 2022.
/// </summary>
public class MSGS2C_RELIVE_INFO : MsgBase
{
    public const ushort CMD = 2022;

    /// <summary>
    /// ObjectType of the killer.
    /// </summary>
    [MemberAttribute(0)]
    public byte nKillerType;
    /// <summary>
    /// Monster id when a monster killed.
    /// </summary>
    [MemberAttribute(1)]
    public int nKillerID;
    /// <summary>
    /// Killer name when a player or building killed.
    /// </summary>
    [MemberAttribute(2, 32)]
    public string szKillerName;
    /// <summary>
    /// 1: may revive on the spot.
    /// </summary>
    [MemberAttribute(3)]
    public byte ucCanCurPosRelive;
    /// <summary>
    /// Gems to revive on the spot.
    /// </summary>
    [MemberAttribute(4)]
    public int reliveGem;
    /// <summary>
    /// 1: may revive in town.
    /// </summary>
    [MemberAttribute(5)]
    public byte ucGoHomeRelive;
    /// <summary>
    /// 1: may revive now in this scene.
    /// </summary>
    [MemberAttribute(6)]
    public byte ucCanNowRelive;

    public MSGS2C_RELIVE_INFO()
    {
        cmd = CMD;
    }
}
