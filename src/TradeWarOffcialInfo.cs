/// <summary>
/// One officer of the trade war team, as the server tells it: the office (ucPos) and the role
/// holding it; nRoleID 0 when the office is vacant.
/// </summary>
public class TradeWarOffcialInfo
{
    [MemberAttribute(0)]
    public byte ucPos;
    [MemberAttribute(1)]
    public uint nRoleID;
    [MemberAttribute(2, 32)]
    public string szRoleName = string.Empty;
}
