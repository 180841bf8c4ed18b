using UnityEngine;

public enum UIRecAcitve_Type
{
    /// <summary>
    /// Explicit values 1–6. NULL=0 is what an unset field reads as.
    /// </summary>
    NULL = 0,
    /// <summary>
    /// 每日累充
    /// </summary>
    DayCumulative = 1,
    /// <summary>
    /// 充值累积
    /// </summary>
    CumulativeRecharge = 2,
    /// <summary>
    /// 每日消费
    /// </summary>
    DayCost = 3,
    /// <summary>
    /// 总消费
    /// </summary>
    TotalCost = 4,
    /// <summary>
    /// 充值排行
    /// </summary>
    RechargeRankA = 5,
    /// <summary>
    /// 消费排行
    /// </summary>
    CostRankActive = 6,
    

}
