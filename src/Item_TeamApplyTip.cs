using UnityEngine;

/// <summary>
/// A row of the team invitations window (UITeamApplyTip): who invites. Choosing the row (a
/// toggle) makes its invitation the one the window accepts.
/// </summary>
public class Item_TeamApplyTip : MonoBehaviour
{
    MSGS2C_QUESTIFAGREED2JOINTEAM invite;

    /// <summary>
    /// Shows the invitation: the inviter's name when the player is near (in the world), else the
    /// inviter's id.
    /// </summary>
    public void SetDate(MSGS2C_QUESTIFAGREED2JOINTEAM info)
    {
        invite = info;
        Player player = UnitySingleton<PlayerManager>.Instance.GetPlayer(info.dwReqUserID);
        transform.FindChild("Lab_Name").GetComponent<UILabel>().text = player != null ? player.DisName : info.dwReqUserID.ToString();
    }

    void OnClick()
    {
        if (invite == null)
            return;
        UITeamApplyTip.TeamID = invite.dwTeamID;
        UITeamApplyTip.PlayID = invite.dwReqUserID;
    }
}
