using System.Collections.Generic;

/// <summary>
/// The recharge table: the products that can be bought.
/// </summary>
public class RechargeConfig
{
    public List<RechargeInfo> qualityList = new List<RechargeInfo>();
}
