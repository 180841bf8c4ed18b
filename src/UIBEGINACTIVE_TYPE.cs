using UnityEngine;

public enum UIBEGINACTIVE_TYPE
{
    /// <summary>
    /// Explicit values 1–4. NULL=0 is what an unset field reads as.
    /// </summary>
    NULL = 0,
    /// <summary>
    /// 新服开派对
    /// </summary>
    BEGINPARTY = 1,
    /// <summary>
    /// VIP免费领取
    /// </summary>
    VIIGIFT = 2,

    /// <summary>
    /// 燃情赠送
    /// </summary>
    ELDERCONTRACT = 3,

    /// <summary>
    /// 燃情等级礼品介绍
    /// </summary>
    FOURWORD = 4,


}
