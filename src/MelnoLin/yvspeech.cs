namespace MelnoLin
{
    public enum yvspeech
    {
        speech_file,				//语音文件
        speech_file_and_url,			//语音文件及地址
        speech_url,				//语音后台下载地址
        /// <summary>
        /// Explicit 3 equals the implicit value, so numbering stays 0 through 3.
        /// </summary>
        speech_live = 3,			//语音直播
    };
}
