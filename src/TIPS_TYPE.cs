using UnityEngine;

public enum TIPS_TYPE//Notifymessage的enum
{
    #region 服务器消息 1-49
    /// <summary>
    /// Server notice codes. With implicit numbering, SYSBASE=0, SYSTEM=1, TVCAST=2 and BOARDCAST=3.
    /// </summary>
    ENOTICE_SYSBASE = 0,		//! set me to client's title
	ENOTICE_SYSTEM,				//! 系统消息在控制台显示
	ENOTICE_TVCAST,				//! 消息是出现在屏幕中上的滚动公告
	ENOTICE_BOARDCAST,			//! 消息是出现在公告中的
	/// <summary>
	/// Pinned to 6, so 4 and 5 are skipped. BOTTOM then becomes 7 and SYSSUCESS 8.
	/// </summary>
	ENOTICE_TALKBOX = 6,		//! 消息是出现在聊天框和控制台的，且聊天窗口泡出（也是红字）
	ENOTICE_BOTTOM,				//! 消息出现在屏幕下方的提示 Client Only 
	ENOTICE_SYSSUCESS,			//! 成功通知，黄字
	#endregion

	#region 客户端显示枚举（手动添加的自己看的～） 100-150
	/// <summary>
	/// Client-only kinds start at 100 and count up: _System=101, _SkillError=106,
	/// ENOTICE_NEW_QUEST=107, _SystemNew=111.
	/// </summary>
	_Special = 100,			//! 没有提示
	_System,				//! 显示在框框里
	_Fighting,				//! 显示在屏幕左中
	_SystemChat, 			//! 显示在框框和聊天框
	_Broadcast,				//! 小公告 打字机效果
	_Windows,				//! 显示在屏幕中上的消息框
	_SkillError,			//! 显示技能之类的飘字
	ENOTICE_NEW_QUEST,      //! 系统新任务通知
	_SystemTrade,
	_SystemTeam,
	_SystemTongMeng,
    _SystemNew
	#endregion
};
