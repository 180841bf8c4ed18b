using System.Collections.Generic;

/// <summary>
/// The decompose window: the equipment the player puts in to break down. The window is not in
/// this build; the goods put in, the one asked to be decomposed and the page turn are kept for it.
/// </summary>
public class UIDecompose
{
    /// <summary>
    /// The goods (server ids) put in, in the order put.
    /// </summary>
    public static List<uint> putGoods = new List<uint>();
    /// <summary>
    /// The goods asked to be decomposed last.
    /// </summary>
    public static uint decomposeGoodsID;
    /// <summary>
    /// The page the list turns to: 1 up, 2 down, 0 none.
    /// </summary>
    public static int PageType;

    /// <summary>
    /// Puts that goods in; a goods already in stays once.
    /// </summary>
    public static void PutEquip(Goods gs)
    {
        if (gs != null && !putGoods.Contains(gs.ID))
            putGoods.Add(gs.ID);
    }

    /// <summary>
    /// Takes that goods out.
    /// </summary>
    public static void OutEquip(uint goodsID)
    {
        putGoods.Remove(goodsID);
    }

    /// <summary>
    /// Asks to decompose that goods.
    /// </summary>
    public static void DecomposeMsg(uint goodsID)
    {
        decomposeGoodsID = goodsID;
    }

    public static void changePage(bool bPageUp)
    {
        PageType = bPageUp ? 1 : 2;
    }
}
