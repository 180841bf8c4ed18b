using Google.ProtocolBuffers;
using UnityEngine;

/// <summary>
/// The handlers of the activities' and the trade's (guild's) answers: each sets the state its
/// window reads and the flag that has the window show it again.
/// </summary>
public partial class NetManager
{
    #region 商会
    /// <summary>
    /// A trade skill's new level: the skill panel shows it again (UITradeSkill.refreshID), and the
    /// skills' red dot is checked again.
    /// </summary>
    private void OnTradeSkillUp(CmdInfo cmd)
    {
        MSGS2C_FAMILY_UPGRADESKILL msg = MySerializer.Deserialize<MSGS2C_FAMILY_UPGRADESKILL>(cmd.body);
        UnitySingleton<TradeManager>.Instance.tradeSkillLevels[msg.skillid] = msg.level;
        UITradeSkill.refreshID = msg.skillid;
        UIMyTrade.bRefreshTradeState = true;
    }

    /// <summary>
    /// A trade activity stage's state after its reward was claimed: the target panel shows it
    /// again (UITradeTarget.bRefreshData).
    /// </summary>
    private void OnTradeVitalityReward(CmdInfo cmd)
    {
        MSGS2C_FAMILY_VITALITYREWARD msg = MySerializer.Deserialize<MSGS2C_FAMILY_VITALITYREWARD>(cmd.body);
        UnitySingleton<TradeManager>.Instance.vitalityStageStates[msg.nScriptIdx] = msg.state;
        UITradeTarget.CheckHaveDayVitalityReward();
        UITradeTarget.bRefreshData = true;
    }

    /// <summary>
    /// The trade war's officers after an appointment: the war tab shows them again
    /// (UIMyTradeWar.bRefresh).
    /// </summary>
    private void OnTradeWarAppoint(CmdInfo cmd)
    {
        MSGS2C_NEWFVF_APPOINT msg = MySerializer.Deserialize<MSGS2C_NEWFVF_APPOINT>(cmd.body);
        UnitySingleton<TradeManager>.Instance.warOfficials = new System.Collections.Generic.List<TradeWarOffcialInfo>(msg.data);
        UIMyTradeWar.bRefresh = true;
    }
    #endregion

    #region 好友邀请
    /// <summary>
    /// The inviter's code the player is bound to: the invitation page shows it again.
    /// </summary>
    private void OnInviteBind(CmdInfo cmd)
    {
        UnitySingleton<DataManager>.Instance.bindInviteCode = MySerializer.Deserialize<MSGS2C_NRELATION_INVITEBIND>(cmd.body).nInviteCode;
        UIInvitation.bRefresh = true;
    }

    /// <summary>
    /// An invitation target's reward was taken: the rewards window marks it.
    /// </summary>
    private void OnInviteReward(CmdInfo cmd)
    {
        MSGS2C_NRELATION_INVITEREWARD msg = MySerializer.Deserialize<MSGS2C_NRELATION_INVITEREWARD>(cmd.body);
        UnitySingleton<DataManager>.Instance.invitationRewards[msg.nInviteType << 16 | msg.nInviteIdx] = 1;
        UIInvitationReward.bRefresh = true;
        UIInvitation.bRefresh = true;
    }

    /// <summary>
    /// The reward for being invited was taken: the player's script value of it (the invitation
    /// table's ScriptName) is set, and the invitation page shows it again.
    /// </summary>
    private void OnBeInviteReward(CmdInfo cmd)
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player != null)
            player.scriptData[UnitySingleton<DataManager>.Instance.invitationConfig.ScriptName] = 1;
        UIInvitation.bRefresh = true;
    }
    #endregion
}
