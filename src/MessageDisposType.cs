/// <summary>
/// What a message box's answer is for, so its handler knows what to do on OK.
/// </summary>
public enum MessageDisposType
{
    NULL = 0,
    RETURN_LOGIN,
    QuitGame,
    ReEnteringRoom,
    BuyFashion,
    Decompose,
    Enchant,
    EnterRoom,
    EquipAddPoint,
    FlashAwake,
    GEMEnterWorldBoss,
    InheritSuitWarn,
    LeaveArena,
    LeaveRoom,
    PeaceReborn,
    QuickInherit,
    RideUpByGem,
    SaleGood,
    Xuanshang_Finish,
    Xuanshang_Full,
    Xuanshang_Refresh,
    BackSlider,
}
