using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The players in the world; MainPlayer is the one this client plays.
/// </summary>
public class PlayerManager : UnitySingleton<PlayerManager>
{
    public Player MainPlayer;

    public uint MainPlayerID
    {
        get { return MainPlayer == null ? 0 : MainPlayer.ID; }
    }

    /// <summary>
    /// The minimap markers (type 3) of the other players within radius of the main player, on
    /// the ground plane; the players are the Player objects under this manager.
    /// </summary>
    public List<MiniPosInfo> GetPlayersPos(float radius)
    {
        List<MiniPosInfo> list = new List<MiniPosInfo>();
        if (MainPlayer == null)
            return list;
        Vector3 center = MainPlayer.transform.position;
        foreach (Player player in GetComponentsInChildren<Player>())
        {
            if (player == MainPlayer)
                continue;
            Vector3 pos = player.transform.position;
            float dx = pos.x - center.x;
            float dz = pos.z - center.z;
            if (dx * dx + dz * dz <= radius * radius)
                list.Add(new MiniPosInfo(pos, 3));
        }
        return list;
    }

    /// <summary>
    /// Applies the "hide head displays" setting to the players' head displays (name, title, HP
    /// bar). Those displays are not in this build, so there is nothing to apply it to.
    /// </summary>
    public void ResetHeadShow()
    {
    }

    /// <summary>
    /// Hides or shows the other players' models. Player models are not loaded in this build, so
    /// there is nothing to hide.
    /// </summary>
    public void ResetPlayerShow(bool bHide)
    {
    }

    /// <summary>
    /// The player of that id among the players in the world (the Player objects under this
    /// manager); null when there is none.
    /// </summary>
    public Player GetPlayer(uint playerID)
    {
        if (MainPlayer != null && MainPlayer.ID == playerID)
            return MainPlayer;
        foreach (Player player in GetComponentsInChildren<Player>())
        {
            if (player.ID == playerID)
                return player;
        }
        return null;
    }

    /// <summary>
    /// A copy of the main player to show in a window: a new Player of that id with the main
    /// player's name, level, occupation and awakening stage, in that state. bShowName (its name
    /// shows over it) and type (what the model is for) are for the head displays and models, which
    /// are not in this build. Null while there is no main player.
    /// </summary>
    public Player CreateMainPlayerClone(uint id, RoleState state, bool bShowName, ModelSpecialType type)
    {
        if (MainPlayer == null)
            return null;
        GameObject obj = new GameObject(MainPlayer.DisName);
        Player clone = obj.AddComponent<Player>();
        clone.ID = id;
        clone.DisName = MainPlayer.DisName;
        clone.byLevel = MainPlayer.byLevel;
        clone.byOccupation = MainPlayer.byOccupation;
        clone.OccStage = MainPlayer.OccStage;
        clone.RState = state;
        return clone;
    }
}
