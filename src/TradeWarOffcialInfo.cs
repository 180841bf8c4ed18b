/// <summary>
/// One officer of the trade war team, as the server tells it: the office (ucPos) and the role
/// holding it; nRoleID 0 when the office is vacant.
/// </summary>
public class TradeWarOffcialInfo
{
    public byte ucPos;
    public uint nRoleID;
    public string szRoleName = string.Empty;
}
