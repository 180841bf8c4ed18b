/// <summary>
/// One product of the recharge table: its store id, the name and description shown, its price
/// and the gems it gives.
/// </summary>
public class RechargeInfo
{
    public string productName = string.Empty;
    public string productShowName = string.Empty;
    public string productShowDesc = string.Empty;
    public float price;
    public int GemNum;
}
