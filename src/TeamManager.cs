using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// TeamManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class TeamManager : UnitySingleton<TeamManager>
{
    /// <summary>
    /// The id of the main player's team leader; 0 when not in a team.
    /// </summary>
    public uint LeaderID;

    /// <summary>
    /// Whether the main player leads its team.
    /// </summary>
    public bool MainIsLeader()
    {
        return LeaderID != 0 && LeaderID == UnitySingleton<PlayerManager>.Instance.MainPlayerID;
    }

    /// <summary>
    /// The team invitations waiting for the main player's answer.
    /// </summary>
    public List<MSGS2C_QUESTIFAGREED2JOINTEAM> teamInvite = new List<MSGS2C_QUESTIFAGREED2JOINTEAM>();

    /// <summary>
    /// The members of the main player's team (the main player among them), as the server's team
    /// messages give them; empty when not in a team.
    /// </summary>
    public List<TeamMemberInfo> teamMember = new List<TeamMemberInfo>();

    /// <summary>
    /// The requests to join the main player's team waiting for an answer.
    /// </summary>
    public List<MSGS2C_QUESTIFAGREED2JOINTEAM> teamquest = new List<MSGS2C_QUESTIFAGREED2JOINTEAM>();

    /// <summary>
    /// Whether the player of that id is near the main player: the client holds the players near
    /// the main player in its world.
    /// </summary>
    public bool IsNearby(uint userID)
    {
        foreach (Player player in FindObjectsOfType<Player>())
        {
            if (player.ID == userID)
                return true;
        }
        return false;
    }
}
