/// <summary>
/// Where goods are shown (the bag, the depot, a window's slot, ...): the goods tip opened from
/// there offers that place's actions.
/// </summary>
public enum GoodsPosType
{
    OtherDefault,
    Packet,
    Packet_Decompose,
    Packet_Depot,
    Depot,
    Decompose,
    EquipUI,
    Auction,
    ChatShow,
    DrawingCompose,
    DrawingCompose_,
    DuanZao,
    Forging,
    ThousandTower,
    UIGenieUpDecompose,
    UITradeDonor,
    UITradeExchang,
}
