/// <summary>
/// One purchase handed to the sign-in SDK (BaseSDK.Pay): the product, its price and gems, the
/// order, and the role and server it is for.
/// </summary>
public class PayParams
{
    public string productId = string.Empty;
    public string productName = string.Empty;
    public string productDesc = string.Empty;
    public int price;
    public int buyNum;
    public int coinNum;
    public string serverId = string.Empty;
    public string serverName = string.Empty;
    public string roleId = string.Empty;
    public string roleName = string.Empty;
    public int roleLevel;
    public string vip = string.Empty;
    public string orderID = string.Empty;
    public string notifyUrl = string.Empty;
    public string extension = string.Empty;
}
