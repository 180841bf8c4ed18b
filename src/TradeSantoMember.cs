public struct TradeSantoMember
{
    /// <summary>
    /// Fields are tagged 0, 1, 2 in declaration order. Keep new fields numbered on from 2.
    /// </summary>
    [MemberAttribute(0)]
	public uint playerID;
    [MemberAttribute(1, 32)]
    public string		name;
    /// <summary>
    /// Declared as a byte, so pos holds only 0–255.
    /// </summary>
    [MemberAttribute(2)]
	public byte pos;			//战队坐标
};
