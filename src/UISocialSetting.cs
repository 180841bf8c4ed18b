using UnityEngine;
/// <summary>
/// Social page. Request-ban and ShenMo choices go to the server as set keys. Auto-fight choices
/// stay in the main player's local settings.
/// </summary>
public class UISocialSetting : MonoBehaviour
{
    UIToggle tog_NoCencerFriend;
    UIToggle tog_Team;
    UIToggle tog_Reborn;
    UIToggle tog_Gem;
    UIToggle tog_ShenMo;//神墨

    UIToggle tog_FriendReQ;
    UIToggle tog_TeamReQ;
    UIToggle tog_TradeReQ;

    public static bool RefreshFriendCencer = false;

    bool binit = false;
    void InitComponent()
    {
        if (binit)
            return;

        binit = true;
        tog_Team = transform.FindChild("Check_AutoAcceptTeam").GetComponent<UIToggle>();
        tog_Reborn = transform.FindChild("Check_AutoRelive").GetComponent<UIToggle>();
        tog_Gem = transform.FindChild("Check_ReliveUseGem").GetComponent<UIToggle>();
        tog_NoCencerFriend = transform.FindChild("Check_AutoAcceptFriend").GetComponent<UIToggle>();
        tog_ShenMo = transform.FindChild("Check_AutoUseShenMo").GetComponent<UIToggle>();//神墨

        tog_FriendReQ = transform.FindChild("Check_BanFriend").GetComponent<UIToggle>();
        tog_TeamReQ = transform.FindChild("Check_BanTeam").GetComponent<UIToggle>();
        tog_TradeReQ = transform.FindChild("Check_BanTrade").GetComponent<UIToggle>();

    }

    void SetSettingData()
    {
        //AutoFightSetting
        AutoFightSetting afs = UnitySingleton<PlayerManager>.Instance.MainPlayer.autoFightSetting;
        tog_Team.Set(afs.agreeTeam);
        tog_Reborn.Set(afs.AutoReborn);
        tog_Gem.Set(afs.UseGem);

        //NoCencerFriend
        tog_NoCencerFriend.Set(UnitySingleton<DataManager>.Instance.FriendNeedCensor);

        tog_FriendReQ.Set(UnitySingleton<PlayerManager>.Instance.MainPlayer.HotKey[(int)SETKEY_TYPE.SET_FRIENDREQ] == 1);
        tog_TeamReQ.Set(UnitySingleton<PlayerManager>.Instance.MainPlayer.HotKey[(int)SETKEY_TYPE.SET_TEAMREQ] == 1);
        tog_TradeReQ.Set(UnitySingleton<PlayerManager>.Instance.MainPlayer.HotKey[(int)SETKEY_TYPE.SET_TRADEREQ] == 1);
        // The ShenMo toggle is checked when the key is 0, and ChangeShenMoUse sends the inverse to
        // match.
        tog_ShenMo.Set(UnitySingleton<PlayerManager>.Instance.MainPlayer.HotKey[(int)SETKEY_TYPE.SET_SHENMO] == 0);//神墨
    }

    public void ChangeFriendRSet()
    {
        PlayerManager.SendSetKey((byte)SETKEY_TYPE.SET_FRIENDREQ, tog_FriendReQ.value ? (uint)1 : (uint)0);
    }

    public void ChangeTeamRSet()
    {
        PlayerManager.SendSetKey((byte)SETKEY_TYPE.SET_TEAMREQ, tog_TeamReQ.value ? (uint)1 : (uint)0);
    }

    public void ChangeTradeRSet()
    {
        PlayerManager.SendSetKey((byte)SETKEY_TYPE.SET_TRADEREQ, tog_TradeReQ.value ? (uint)1 : (uint)0);
    }

    /// <summary>
    /// 神墨
    /// </summary>
    public void ChangeShenMoUse()
    {
        byte key = (byte)SETKEY_TYPE.SET_SHENMO;
        uint value = tog_ShenMo.value ? (uint)0 : (uint)1;
        PlayerManager.SendSetKey(key, value);
    }

    /// <summary>
    /// Gem use for reviving only applies while auto revive is on. Turning auto revive off clears
    /// the gem toggle and blocks clicks on it.
    /// </summary>
    public void ChangeAutoFight()//Reborn
    {
        if (tog_Reborn.value)
        {
            tog_Gem.GetComponent<BoxCollider>().enabled = true;
        }

        else
        {
            tog_Gem.value = false;
            tog_Gem.GetComponent<BoxCollider>().enabled = false;
        }

        SaveAutoFight();
    }

    /// <summary>
    /// The message carries no value. It relies on the server to switch the friend-approval state
    /// and report it back, which FixedUpdate then picks up.
    /// </summary>
    public void SetNoCencerFriend()
    {
        MSGC2S_NRELATION_FRIEND_APPLYALLOWED sendMsg = new MSGC2S_NRELATION_FRIEND_APPLYALLOWED();

        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(sendMsg));
    }

    void SaveAutoFight()
    {
        UnitySingleton<PlayerManager>.Instance.MainPlayer.autoFightSetting.agreeTeam = tog_Team.value;
        UnitySingleton<PlayerManager>.Instance.MainPlayer.autoFightSetting.AutoReborn = tog_Reborn.value;
        UnitySingleton<PlayerManager>.Instance.MainPlayer.autoFightSetting.UseGem = tog_Gem.value;
    }

    public void Show()
    {
        gameObject.SetActive(true);

        InitComponent();
        SetSettingData();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// RefreshFriendCencer is set from outside when the friend-censor state changes. It reads
    /// tog_NoCencerFriend, which is only set after Show has run.
    /// </summary>
    void FixedUpdate()
    {
        if (RefreshFriendCencer)
        {
            tog_NoCencerFriend.Set(UnitySingleton<DataManager>.Instance.FriendNeedCensor);

            RefreshFriendCencer = false;
        }
    }
}
