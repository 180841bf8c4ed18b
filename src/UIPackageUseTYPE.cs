using UnityEngine;

public enum UIPackageUseTYPE
{
    /// <summary>
    /// Explicit values 0–7 mark the screen the bag is opened for. Keep the numbers when adding
    /// modes.
    /// </summary>
    NULL = 0,
    /// <summary>
    /// 装备管理
    /// </summary>
    PACKAGE = 1,
    /// <summary>
    /// NPC商店
    /// </summary>
    SHOP = 2,
    /// <summary>
    /// 合成
    /// </summary>
    HECHENG = 3,
    /// <summary>
    /// 分解
    /// </summary>
    DECOMPOSE = 4,
    /// <summary>
    /// 仓库
    /// </summary>
    DEPOT = 5,
    /// <summary>
    /// 拍卖
    /// </summary>
    Auction = 6,
    /// <summary>
    /// 图纸合成
    /// </summary>
    DrawingCompose = 7
}
