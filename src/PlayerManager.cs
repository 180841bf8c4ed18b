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
}
