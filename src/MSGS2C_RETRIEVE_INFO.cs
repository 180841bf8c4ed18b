using Google.ProtocolBuffers;

/// <summary>
/// Game server to client: an activity the player missed and may buy back, from the server's
/// retrieve list (UISendBackSlider.ShowBackInfo; the buy back is MSGC2S_RETRIEVE_GETREWARD).
/// Command 2118.
/// </summary>
public class MSGS2C_RETRIEVE_INFO : MsgBase
{
    public const ushort CMD = 2118;

    /// <summary>
    /// The activity's name.
    /// </summary>
    [MemberAttribute(0, 32)]
    public string szName;
    /// <summary>
    /// 1: bought back with gems, else with gold.
    /// </summary>
    [MemberAttribute(1)]
    public int btype;
    /// <summary>
    /// Times missed, and the VIP's extra times.
    /// </summary>
    [MemberAttribute(2)]
    public int nNum;
    [MemberAttribute(3)]
    public int vNum;
    /// <summary>
    /// The price of one time: in gems, in gold, and in gems for a VIP time.
    /// </summary>
    [MemberAttribute(4)]
    public int nGemPrice;
    [MemberAttribute(5)]
    public int nGoldPrice;
    [MemberAttribute(6)]
    public int nVipPrice;
    /// <summary>
    /// The entry's id in the retrieve list.
    /// </summary>
    [MemberAttribute(7)]
    public int nBackDateID;

    public MSGS2C_RETRIEVE_INFO()
    {
        cmd = CMD;
    }
}
