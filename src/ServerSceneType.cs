//----- 场景类型 -----//
public enum ServerSceneType
{
    /// <summary>
    /// Scene codes come in bands: 0 for none, 101–111 for region AI types, 113–117 for room usages,
    /// and 201 on its own. Number 112 is not used.
    /// </summary>
    EMPTY                   = 0,            //空地图
    /// <summary>
    /// A map of no special kind (the open world): the same code as EMPTY.
    /// </summary>
    Default                 = 0,

    REGIONAI_TYPE_NORMALCOPY= 101,          //普通副本
    REGIONAI_TYPE_NEWARENA  = 102,          //保留（以前是悬赏）
    REGIONAI_TYPE_CRYSTALMARK = 103,        //往日水晶战场
    REGIONAI_TYPE_THOUSANDTOWERS = 104,     //千魂塔
    REGIONAI_TYPE_LEADERWAR = 105,          //沙巴克
    REGIONAI_TYPE_FAMILY = 106,             //纯天然公会活动地图
    REGIONAI_TYPE_UNCHARTED = 107,          //神秘岛
    REGIONAI_TYPE_FVE = 108,                //bloody battle
    REGIONAI_TYPE_TANKBATTLE = 109,         //坦克战
    REGIONAI_TYPE_DEVILLACEY = 110,         //恶魔广场
    REGIONAI_TYPE_PVP = 111,                //pvp场（没有写死抢旗帜玩法，通过脚本定制地图玩法类型）

	/// <summary>
	/// Room usages carry their own fixed numbers and never follow on from the 101–111 band, so
	/// adding a region type needs a free number in that band.
	/// </summary>
	ROOM_USAGE_MAGICPORTAL = 113,           //魔法石传送门，地图用途定义
	ROOM_USAGE_LOADBALANCE = 114,           //登陆服务器负载均衡地图用途定义
	ROOM_USAGE_TRADEWAR = 115,              //交易战，地图用途定义
	ROOM_USAGE_SPECIALCOPY = 116,           //特殊副本
	ROOM_USAGE_DIMEN = 117,                 //维度通道

    REGIONAI_TYPE_NORMALBATTLE = 201,
}
