/// <summary>
/// The game's function modules, by the numbers the app config's CloseFunction list and
/// DataManager.FunctionCanUse take (the code also passes some as plain numbers: 2 recharge,
/// 4 first recharge, 11 lottery, 23 cumulative recharge, ...).
/// </summary>
public enum EFunctionModuleID
{
    /// <summary>
    /// 月卡 (the VIP button of the main screen)
    /// </summary>
    MONTH_CARD = 3,
    /// <summary>
    /// 我要变强
    /// </summary>
    KINGCUP = 5,
    /// <summary>
    /// PK模式
    /// </summary>
    PK_MENU = 6,
    /// <summary>
    /// 血池
    /// </summary>
    BLOOD_POPE = 7,
}

namespace Games.GlobeDefine { }
