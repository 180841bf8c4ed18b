using UnityEngine;

public enum ShopType
{
    /// <summary>
    /// Explicit numbers keep each shop kind stable whatever order the members are listed in.
    /// </summary>
    Shop_Own = 0,		// NPC商店
    Shop_Lottery = 1,	// 抽奖商店
    Shop_Arena = 2,		// 悬赏商店
    Shop_Trade = 3,		// 仙盟商店
    Shop_Exploits = 4,	// 功勋商店
}
