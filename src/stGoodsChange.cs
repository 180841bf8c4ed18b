/// <summary>
/// One goods as it now stands in a container (MSGS2C_GOODS_CHANGE): a goods id the container
/// does not hold is added, one it holds gets this count, and a count of 0 removes it.
/// </summary>
public class stGoodsChange
{
    /// <summary>
    /// The container: the normal, equipment or quest bag, or the storage (P_Depot).
    /// </summary>
    [MemberAttribute(0)]
    public PackageTYPE type;
    /// <summary>
    /// The server's id of the goods (Goods.ID).
    /// </summary>
    [MemberAttribute(1)]
    public uint id;
    /// <summary>
    /// The goods table name of its kind (Goods.OrgName), for an added goods.
    /// </summary>
    [MemberAttribute(2, 32)]
    public string name;
    [MemberAttribute(3)]
    public int num;
    /// <summary>
    /// Its slot in the container.
    /// </summary>
    [MemberAttribute(4)]
    public int pos;
    [MemberAttribute(5)]
    public ulong createid;
    /// <summary>
    /// When a time-limited goods ends, server seconds; 0 for never.
    /// </summary>
    [MemberAttribute(6)]
    public uint expiretime;
}
