using UnityEngine;

namespace MelnoLin
{
    // 语言类型
    public enum Yvimspeech_language
    {
        /// <summary>
        /// Recognition languages start at 1, while the output text types below start at 0.
        /// </summary>
        im_speech_zn = 1,   // 简体中文
        im_speech_ct = 2,   // 繁体中文
        im_speech_en = 3    // 英文
    }

    // 输出的文本类型
    public enum yvimspeech_outlanguage
    {
        /// <summary>
        /// Only Chinese output forms are listed, 0 and 1.
        /// </summary>
        im_speechout_simplified = 0,    // 简体中文
        im_speechout_traditional = 1,   // 繁体中文
    }

    // 网络状态
    public enum YvNet
    {
        /// <summary>
        /// Disconnect is 0, so an unset state reads as disconnected.
        /// </summary>
        YvNetDisconnect = 0,
        YvNetConnect = 1
    }

    // 日志等级
    public enum YvlogLevel
    {
        /// <summary>
        /// Levels rise from 0 (off) to 3 (errors only).
        /// </summary>
        LOG_LEVEL_OFF = 0,      // 不打印日志
        LOG_LEVEL_DEBUG = 1,    // 打印DEBUG日志
        LOG_LEVEL_INFO = 2,     // 打印INFO日志
        LOG_LEVEL_ERROR = 3     // 打印ERROR日志
    }

    // 好友操作的类型
    public enum e_oper_friend_act
    {
        /// <summary>
        /// Only the blacklist actions 3 and 4 are listed. Values 0–2 belong to no member.
        /// </summary>
        oper_add_blacklist = 3, // 添加黑名单
        oper_del_blacklist = 4  // 删除黑名单
    }

    // 删除好友的类型
    public enum e_delfriend
    {
        /// <summary>
        /// Chooses between a full removal (0) and taking the friend out of a group only (1).
        /// </summary>
        df_exit_in_list = 0,    // 彻底从列表里面删除
        df_remove_from_list = 1// 从组里面删除，依然在列表里面
    }

    // 添加好友的回复
    public enum e_addfriend_affirm
    {
        /// <summary>
        /// 2 agrees and also sends a friend request back, which goes further than 1.
        /// </summary>
        af_refuse = 0,          // 拒绝添加好友
        af_agree = 1,           // 同意添加好友
        af_agree_add = 2        // 同意添加好友并加对方为好友
    }

    public delegate void YvCallBack(CmdChannel type, uint cmdid, uint parser, uint context);
    /// <summary>
    /// A single-argument callback, generic over the argument type.
    /// </summary>
    public delegate void Callback<T>(T arg1);
}
