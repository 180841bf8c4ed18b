using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base for platform voice SDKs. Subclasses override the virtual hooks; the public Try methods here
/// have empty bodies and do no checking.
/// </summary>
public class VoiceBaseSDK : MonoBehaviour
{
    /// <summary>
    /// Outgoing chat message template; SetVoiceMSG has an empty body, so this keeps its default
    /// fields.
    /// </summary>
    protected MSGC2S_NEWCHAT voiceMSG = new MSGC2S_NEWCHAT();

    /// <summary>
    /// Id of the voice message currently playing, matched against VoiceInfo.id.
    /// </summary>
    public ulong playingID;

    public bool IsPlaying;

    // Methods
    public virtual bool Init()
    {
        // Base init always reports success, so VoiceManager.Init returns true unless a subclass
        // overrides it.
        return true;
    }

    public virtual void Login(string _name, uint playerID)
    {
    }

    /// <summary>
    /// Parameterless overload is not virtual and does nothing, so subclasses cannot hook it.
    /// </summary>
    public void Login()
    {
    }

    public virtual void LoginOut()
    {
    }

    public void TryEnterChannel(EVoiceChannel channel, string channelID)
    {

    }

    protected virtual void EnterChannel(EVoiceChannel channel, string channelID)
    {
    }

    public void TryOutChannel(EVoiceChannel channel, string channelID)
    {
    }

    protected virtual void OutChannel(EVoiceChannel channel, string channelID)
    {
    }

    protected void SetChannel(ref List<string> list, EVoiceChannel channel, string id)
    {

    }

    protected void ClearChannel(ref List<string> list)
    {
    }

    protected string GetChannel(List<string> list, EVoiceChannel channel)
    {
        return string.Empty;
    }

    protected void InitChannels(ref List<string> list)
    {
    }

    protected string GetChannels(List<string> list)
    {
        return string.Empty;
    }

    /// <summary>
    /// Always returns false here, so callers treat recording as not started.
    /// </summary>
    public bool TryRecordStartRequest()
    {
        return false;
    }

    protected virtual void RecordStartRequest()
    {
    }

    public void TryRecordStopRequest(bool bCancel = false)
    {
    }

    protected virtual void RecordStopRequest()
    {
    }

    protected void OnRecordStop(int voicetime, string path = "")
    {

    }

    public void Play(ulong uID, bool autoPlay)
    {

    }

    protected void TryPlay(string urlfilepath)
    {
    }

    protected virtual void Play(string urlfilepath)
    {
    }

    public virtual void Stop()
    {
    }

    protected void StopAndClear()
    {

    }

    protected void StopAndPlay(ulong nextID)
    {
    }

    protected void OnPlayEnd(int result = 0)
    {

    }

    public void TryAddAutoList(ulong uid)
    {

    }

    protected void ClearAutoList()
    {
    }

    protected void PlayAuto()
    {

    }

    public virtual void SendChannel(string channel, string strfilepath, int _time, string text)
    {
    }

    public virtual void SendOne(uint playerID, string strfilepath, int audioTime, string text)
    {
    }

    /// <summary>
    /// The default error code is used when the caller supplies none.
    /// </summary>
    protected void OnSendResult(int result, string text, string url, int _time, int error = 160400)
    {
    }

    protected void ErrorSend(int result, int error)
    {
    }

    public void SetVoiceMSG(MSGC2S_NEWCHAT msg)
    {
    }

    protected string GetChannelName(ECHATTYPE type)
    {
        return string.Empty;
    }

    public void AddVoice(ulong uID, string path)
    {

    }

    protected void TrySend(string text)
    {
    }

    public float GetLastTime()
    {
        // Fixed placeholder of one second.
        return 1f;
    }

    protected virtual void UpdateVolume()
    {
    }

    /// <summary>
    /// Always true, so every id counts as already played and auto-play queues see nothing new.
    /// </summary>
    public bool HasPlayed(ulong uid)
    {
        return true;
    }

    public void AddPlayedList(ulong id)
    {
    }

    public void ClearVoicePlayedList()
    {
    }
}
