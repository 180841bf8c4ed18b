using UnityEngine;

public enum e_chat_msgtype
{
    /// <summary>
    /// Values 0–2 fix the chat payload kind. Keep them as they are when new kinds are added.
    /// </summary>
    chat_msgtype_image = 0,//图文信息
    chat_msgtype_audio = 1,//语音
    chat_msgtype_text = 2,//纯文本
}
