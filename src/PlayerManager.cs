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

    /// <summary>
    /// A copy of that player to show in a window wearing the fashion of that index (0 for none):
    /// a new Player of that id with the player's name, level, occupation, gender and awakening
    /// stage, in that state. angle, bShowName and bShowEffect are for the models and head
    /// displays, which are not in this build. Null when there is no player to copy.
    /// </summary>
    public Player CreatePlayerClone(uint id, Player player, RoleState state, ModelSpecialType type, float angle, bool bShowName, bool bShowEffect, uint fashionIndex)
    {
        if (player == null)
            return null;
        GameObject obj = new GameObject(player.DisName);
        Player clone = obj.AddComponent<Player>();
        clone.ID = id;
        clone.DisName = player.DisName;
        clone.byLevel = player.byLevel;
        clone.byOccupation = player.byOccupation;
        clone.byGender = player.byGender;
        clone.OccStage = player.OccStage;
        clone.RState = state;
        clone.m_DefaultFashionIndex = fashionIndex;
        return clone;
    }

    /// <summary>
    /// Asks the server to change one of the main player's key values (SETKEY_TYPE); the
    /// server's answer (MSGS2C_SETKEY) puts it in Player.HotKey.
    /// </summary>
    public static void SendSetKey(byte key, uint value)
    {
        MSGC2S_SETKEY msg = new MSGC2S_SETKEY();
        msg.key = key;
        msg.value = value;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(Google.ProtocolBuffers.MySerializer.Serialize(msg));
    }

    /// <summary>
    /// Applies the shadow setting (LocalSetting.SysSetting.ShadowQuality) to the players'
    /// shadows. Shadows are not drawn in this build; the setting is kept for them.
    /// </summary>
    public void CheckPlayerShadowShow()
    {
    }
}
