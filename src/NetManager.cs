using UnityEngine;

/// <summary>
/// The game's connections to the login and game servers.
/// </summary>
public partial class NetManager : UnitySingleton<NetManager>, IManager
{
    public bool Init()
    {
        return true;
    }

    /// <summary>
    /// Closes the connections as the game quits.
    /// </summary>
    public void Quit()
    {
    }
}
