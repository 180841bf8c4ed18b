using UnityEngine;

public enum UIRecSyetem_Type
{
    /// <summary>
    /// Explicit values 1–6, with NULL=0 for unset.
    /// </summary>
    NULL = 0,
    RECHARGE =  1,
    VIP = 2,
    CumulativeRecharge = 3,
    MonthRecharge = 4,
    GrandFund = 5,
    SingleGifts = 6
}
