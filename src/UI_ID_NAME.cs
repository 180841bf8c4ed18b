using UnityEngine;
using System;

public enum UI_ID_NAME
{
    /// <summary>
    /// Screen ids. 1–134 are mostly written out, while later members use implicit numbering, so the
    /// position of a member decides its value.
    /// </summary>
    NULL = 0,
    //登陆界面
    /// <summary>
    /// 开始界面
    /// </summary>
    UIStart = 1,
    /// <summary>
    /// 登陆检查资源
    /// </summary>
    UICheckData = 2,
    /// <summary>
    /// 提示信息显示界面
    /// </summary>
    UIMessageTip = 3,
    /// <summary>
    /// 登录管理界面
    /// </summary>
    UILogin = 4,
    /// <summary>
    /// 等待角色创建界面
    /// </summary>
    UIWaitForServer = 5,

    //OutSide_InSide Scene
    /// <summary>
    /// 底部（功能菜单 聊天界面）
    /// </summary>
    UIBottom = 6,
    /// <summary>
    /// 右上角按钮(系统设置，商城，组队按钮，副本邀请按钮)
    /// </summary>
    UITopRight_Btn = 7,
    /// <summary>
    /// 右上角地图显示
    /// </summary>
    UITopRight_Map = 8,
    /// <summary>
    /// 左下角（任务提示界面，公告，副本完成提示界面）
    /// </summary>
    UIBottomLeft = 9,
    /// <summary>
    /// 右侧（副本完成提示界面）
    /// </summary>
    UIRight = 10,
    /// <summary>
    /// 上部（待定）
    /// </summary>
    UITop = 11,
    /// <summary>
    /// 左侧（待定）
    /// </summary>
    UILeft = 12,
    /// <summary>
    /// 左上角（副本倒计时，小队信息）
    /// </summary>
    UITopLeft = 13,
    /// <summary>
    /// The values from here up to 134 are written out, so reordering these lines does not change
    /// them.
    /// </summary>
    UIBottomRight = 14,


    UIPackage =15,
    UIRoleMain = 16,
    /// <summary>
    /// No member has 18; UIQuest jumps to 19.
    /// </summary>
    UIRoleProperty = 17,
    
    //剧情
    UIQuest = 19,
    UIGuide = 20,
    UINpcTalk = 21,
    UITalkMovie = 22,
    UIChat = 23,

    UIMap = 24,

    /// <summary>
    /// Listed before UIGTIp, but it takes 26 while UIGTIp takes 25. The line order here does not
    /// follow the values.
    /// </summary>
    UINotic = 26,
    UIGTIp = 25,
 
    
    UISkill = 27,
    /// <summary>
    /// /装备栏
    /// </summary>

    UIEquipment = 28,
    /// <summary>
    /// 强化面板
    /// </summary>
    UIUpgrade = 29,
    /// <summary>
    /// 公告消息
    /// </summary>
    UIBoardCast = 30,
    /// <summary>
    /// 通用业务提示界面
    /// </summary>
    UINormalTip = 31,
    /// <summary>
    /// 装备比对
    /// </summary>
    UIBLTip = 32,
    /// <summary>
    /// 终极比对
    /// </summary>
    ItemPrice = 33,
    //房间界面
    /// <summary>
    /// 房间界面
    /// </summary>
    UIRoom = 34,
    UIRoom_Finish = 35,


    /// <summary>
    /// 队伍列表
    /// </summary>
    UIMatchTeam = 36,
    /// <summary>
    /// 组队提示列表
    /// </summary>
    UIMatchTip = 37,
    UIRoomMatch = 38,


    /// <summary>
    /// PK状态界面
    /// </summary>
    UIPKState = 39,
    /// <summary>
    /// 装备提示
    /// </summary>
    UIEquipTip =40, //暂时不用

    /// <summary>
    /// 精灵窗口
    /// </summary>
    UIGenie = 41,

    /// <summary>
    /// NPC对话移到下方
    /// </summary>
    UINpcTalk_Bottom = 42,
    /// <summary>
    /// 剧情动画顶上
    /// </summary>
    UITalkMovie_Top = 43,
    /// <summary>
    /// 剧情黑屏
    /// </summary>
    UIBlackScreen = 44,
    /// <summary>
    /// 聊天界面
    /// </summary>
    UITalkBox = 45,
	/// <summary>
	/// 重生
	/// </summary>
	UIReborn = 46,
	/// <summary>
	/// 金钱资源
	/// </summary>
	UIGameCurrency = 47,
    /// <summary>
    /// 运营活动全屏提示
    /// </summary>
    UIHPPool = 48,
    UISystemSetting = 49,

    UIProgressBar = 50,
    /// <summary>
    /// 商店界面
    /// </summary>
    UIShop = 51,

    UIQuickEquip = 52,
    UI_Social = 53,
    UIPowerCHange = 54,
	UITeamAdmin = 55,
	UITrade = 56,

    /// <summary>
    /// 成就
    /// </summary>
    UIAchievement = 57,
    
    UIAchieveReach = 58,
    /// <summary>
    /// 角色装备界面
    /// </summary>
    UIRoleEquip = 59,
	/// <summary>
	/// 开启系统
	/// </summary>
	UINewFunction = 60,
    /// <summary>
    /// 合成
    /// </summary>
    UIHeCheng = 61,
    /// <summary>
    /// 活动
    /// </summary>
    UIGameActive = 62,
	UITradeSacrifice = 63,


	/// <summary>
	/// 悬赏界面
	/// </summary>
    UIXuanShang = 64,

    /// <summary>
    /// 竞技场
    /// </summary>
    UIArena = 65,

    UIArenaResult = 66,

    /// <summary>
    /// 帮助
    /// </summary>
    UIHelp = 67,

    /// <summary>
    /// 抽奖
    /// </summary>
    UILottery = 68,

    
    UIArena_Bottom = 69,
    UIArena_Top = 70,
    //剧情
    UIScriptClient = 71,
	UIShenMO = 72,
    /// <summary>
    /// 全屏抖动界面
    /// </summary>
    UIEffect = 73,
    UITradeSkill = 74,
    //商城
	UIMall = 75,
	UIOtherInfo = 76,
	//坐骑
	UIRide = 77,	
    /// <summary>
    /// 电金手ui
    /// </summary>
    UIDianJinShou = 78,
	//战队战
    UIBattleMatch = 79,
    UIBattleMatchTip = 80,
    /// <summary>
    /// 战队战
    /// /// </summary>
    UIBattle_TInfo = 81,
    UIBattle_ResP = 82,
    UIBAttle_Result = 83,
    //千魂塔
    UIThousandTower = 84,
    /// <summary>
    /// 顶部中间tip 特殊状态提示专用
    /// </summary>
    UI_TopTip = 85,

    /// <summary>
    /// 通关千魂塔十层显示
    /// </summary>
    UIPassThousandTower = 86,

    //社会邮件
    UISocialMail = 87,
    UIBossHurt = 88,

    UICocktailPartyResult = 89,

    /// <summary>
    /// 时装
    /// </summary>
    UIFashion = 90,
	
	//马车控件
	UICarriage = 91,
	//世界Boss
	UIUnchared = 92,


    //地图界面
	UIMapTip =93,

    /// <summary>
    /// 打开界面时 没有物品的提示界面
    /// </summary>
    UINoGoodTIp = 94,


    /// <summary>
    /// 排行榜
    /// </summary>
    UIRank = 95,
    /// <summary>
    /// 变强至界面
    /// </summary>
    UIBeStrong = 96,

    UIAddGoodsTip = 97,
    UITradeBoss = 98,
    UIServerGoods = 99,

    UIPetShowModel = 100,
    UIWelcome = 101,

    /// <summary>
    /// 仙盟掷骰 开龙玺
    /// </summary>
    UITradeDice = 102,
    
    /// <summary>
    /// 仙盟踢馆界面
    /// </summary>
    UIActiveRoom = 103,

    UIBottomTip = 104,
    
    /// <summary>
    /// 战队通知
    /// </summary>
    UIBattleNotify = 105,

    UIGameConnet = 106,

    UITradeBuilds = 107,
    /// <summary>
    /// 福利界面
    /// </summary>
    UIWelfare = 108,
    /// <summary>
    /// 拍卖交易
    /// </summary>
    UIAuction = 109,
    UIBless = 110,

    UITotem = 111,
    UIDuplicateScore = 112,

    /// <summary>
    /// 没有翻牌成功的
    /// </summary>
    UINoCardResult = 113,//翻牌失败的界面
    /// <summary>
    /// 合成图纸 界面
    /// </summary>
    UIDrawingCompose = 114,
    /// <summary>
    /// 兑换商店
    /// </summary>
    UIExchangeShop = 115,
    /// <summary>
    /// 战场帮助 战队战
    /// /// </summary>
    UIBattleHelp = 116,

    //充值
    /// <summary>
    /// 购买界面
    /// /// </summary>
    UIRecharge = 117,
    /// <summary>
    /// 基本信息
    /// /// </summary>
    UIVip = 118,
    /// <summary>
    /// 活动
    /// /// </summary>
    UIActiveUnchard = 119,
    /// <summary>
    /// No member has 120; this jumps from 119 to 121.
    /// </summary>
    UIRechargeActivity = 121,

    /// <summary>
    /// 技能培养引导
    /// </summary>
    UISkillGuide = 122,
    /// <summary>
    /// 登陆排队界面
    /// </summary>
    UILoginQueue = 123,

	UIScriptClient_Bottom = 124, 
	
    UIGetNewTitle = 125,

    UIRideSystem = 126,

	UIAncientTreasures = 127,

    UITreasuresQuest = 128,

    UITradeOccupied = 129,

    UITradeOccupiedTip = 130,

	UIMagic = 131,

    /// <summary>
    /// 问卷调查和GM客服
    /// </summary>
    UIQA = 132,
    UINewPlayerGift = 133,

    /// <summary>
    /// 活动预告说明界面
    /// </summary>
    UIAcitveYuGao = 134,

    /// <summary>
    /// 新竞技场相关
    /// </summary>
    UIArenaPVP,
    /// <summary>
    /// Implicit values follow UIAcitveYuGao=134: UIArenaPVP=135, UIArenaPVPResult=136,
    /// UIArenaPVP_Top=137.
    /// </summary>
    UIArenaPVPResult,
    UIArenaPVP_Top,

    /// <summary>
    /// 黄金岛相关
    /// </summary>
    UIGoldIsland,
    /// <summary>
    /// UIGoldIsland=138, so this is 139, and the match screens are 140–142.
    /// </summary>
    UIGoldIslandHelp,
    UIArenaPVPMatch,
    UIArenaPVPMatchTip,
    UIArenaPVPMatchInfo,

    /// <summary>
    /// 离线经验界面
    /// </summary>
    UIOfflineExp,

    /// <summary>
    /// 选择宠物
    /// </summary>
    UISelectPet,

	/// <summary>
	/// UIOfflineExp=143 and UISelectPet=144, so this is 145 and UIMedal 146.
	/// </summary>
	UIMagicTip,
	UIMedal,
	/// <summary>
	/// 战场界面
	/// </summary>
	UIPVPActive,
	/// <summary>
	/// 战斗商店
	/// </summary>
	UIBattle,

    /// <summary>
    /// UIPVPActive=147 and UIBattle=148, so this is 149.
    /// </summary>
    UIWIngSystem,
    /// <summary>
    /// 开服礼包
    /// </summary>
    UIBeginGift,
    /// <summary>
    /// 得
    /// </summary>
    UIOwnBossScore,
    /// <summary>
    /// UIBeginGift=150 and UIOwnBossScore=151, so this is 152.
    /// </summary>
    UIOwnBoss,
    UIPreGift,
    UITitleSystem,
    /// <summary>
    /// 神魔
    /// </summary>
    UIDeityDemon,
    UIAdventureQuest,
    UIAdventureReward,
    UIBloodyBattleHelp,
    /// <summary>
    /// 首充奖励
    /// </summary>
    UIFirstRecharge,
    /// <summary>
    /// 充值成功后会到界面
    /// </summary>
    UIRechargeSucVip,
    /// <summary>
    /// VIP召唤体验界面
    /// </summary>
    UIExperienceBox,
    /// <summary>
    /// Counting on, UIFirstRecharge=159, UIRechargeSucVip=160 and UIExperienceBox=161, so this is
    /// 162.
    /// </summary>
    UITradeBattle,
    UIDPS,
    /// <summary>
    /// 激活界面
    /// </summary>
    UIActivate,
    /// <summary>
    /// UIActivate=164, so this is 165 and UIGameATip 166.
    /// </summary>
    UIReName,
    UIGameATip,
	/// <summary>
	///  宝石激活 废弃
	/// </summary>
	[Obsolete("激活界面统一为：UIActivate)")]
	UIInlayActive,

    /// <summary>
    /// The member marked Obsolete keeps 167. Removing it would shift this value from 168 and every
    /// later implicit value down by one.
    /// </summary>
    UIHongBao,
	/// <summary>
	/// 首杀仙盟boos
	/// </summary>
	UITradeBossHurt,

    /// <summary>
    /// 好友邀请奖励
    /// </summary>
    UIInvitationReward,

    UIWebView,

    UIRagnarok,

	/// <summary>
	/// UIWebView=171 and UIRagnarok=172, so the war screens take 173–176.
	/// </summary>
	UITreadeWarBlwarkC,
	UITradeWarRank,
	UITradeWarInfo,
    UITradeWarResult,

	UISocialAsk,

    UIElderScrolls,

    UIRolePackage,

    /// <summary>
    /// UIElderScrolls=178 and UIRolePackage=179, so this is 180.
    /// </summary>
    UITopRight,
    UIGoodTip,
    /// <summary>
    /// 对方请求组队的提示
    /// </summary>
    UITeamTip,

    /// <summary>
    /// 充值活动界面
    /// </summary>
    UIRechargeSystem,

    /// <summary>
    /// 续充活动界面
    /// </summary>
    UIRenewalReco,

    /// <summary>
    /// Counting on from UITeamTip=182, this is 185.
    /// </summary>
    UISkillPreview,

    /// <summary>
    /// 活动副本
    /// </summary>
    UIActiveCopy,
    
    UIWorldBOSS,

    /// <summary>
    /// 经验房购买 2015/3/6
    /// </summary>
    UIExpRoomBuy,

	/// <summary>
	/// 觉醒系统 2015/3/16
	/// </summary>
	UIAwakeSystem,
	/// <summary>
	/// UIAwakeSystem=189, so UIAwakeStage is 190 and UIOccSuccess 191.
	/// </summary>
	UIAwakeStage,
	UIOccSuccess,
    /// <summary>
    /// 灵石兑换
    /// </summary>
    UISealExchange = 195,

    /// <summary>
    /// 开始活动界面 2015/3/27
    /// </summary>
    UIBeginActive = 192,

    /// <summary>
    /// 批量使用物品提示
    /// </summary>
    UIBatchGoods,

    /// <summary>
    /// 出售徐武 2015/6/5
    /// </summary>
    UIOutXuwu,

    /// <summary>
    /// Written as 197 after UIOutXuwu=194 (UIBeginActive=192 plus two). Nothing takes 196, and
    /// UISealExchange is 195.
    /// </summary>
    UITradeBattleResult = 197,

    /// <summary>
    /// 一元购买
    /// </summary>
    UIRebuyGood,

    /// <summary>
    /// 离线结算
    /// </summary>
    UIOfflineResult,

    /// <summary>
    /// 体验VIP
    /// </summary>
    UIExperienceVip,

    /// <summary>
    /// 直飞沙城
    /// </summary>
    UISendBackSlider,

    /// <summary>
    /// 超值一元购买
    /// </summary>
    UISuperValueBuy,

    /// <summary>
    /// 精灵吃道具界面 2015/6/30
    /// </summary>
    UIGenieEatNotice,

    /// <summary>
    /// 燃情等级界面 2015/6/30
    /// </summary>
    UIElderNotReachPro,

	/// <summary>
	/// 技能觉醒升级
	/// </summary>
	UISkillAwakeUp,
    /// <summary>
    /// 人气登榜界面 2015/7/14
    /// </summary>
    UIRecActives,

    /// <summary>
    /// 趣玩砍坡界面
    /// </summary>
    UIQmKamPo,

    /// <summary>
    /// Counting from 197, this is 208. Implicit members added after it must stay below 255, the
    /// value of UITest.
    /// </summary>
    UIEquFoundry,

    /// <summary>
    /// 非prefab 的脚本
    /// </summary>
    UITest = 255
}
