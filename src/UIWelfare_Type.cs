public enum UIWelfare_Type
{
    /// <summary>
    /// Explicit values 1–8 are the welfare tabs. The member that starts with an underscore does so
    /// because an identifier cannot begin with a digit.
    /// </summary>
    NULL = 0,
    /// <summary>
    /// 每日签到
    /// </summary>
    MONTHSIGN = 1,
    /// <summary>
    /// 等级奖励
    /// </summary>
    LEVELREWARD = 2,
    /// <summary>
    /// 祈福兑换
    /// </summary>
    PRAY = 3,
    /// <summary>
    /// 在线奖励
    /// </summary>
    LINEREWARD = 4,
    /// <summary>
    /// 7日目标
    /// </summary>
    _7DAYTARGET = 5,
    /// <summary>
    /// 礼包
    /// </summary>
    GIFTBAG = 6,
    /// <summary>
    /// 邀请好友
    /// </summary>
    INVITATION = 7,
    /// <summary>
    /// 帐号绑定
    /// </summary>
    BANGDINGZH_TW= 8
}
