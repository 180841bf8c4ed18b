/// <summary>
/// Property ids of the player's and the genie's properties, as the server sends them
/// (Player.GetPlayerFightProperty, GetPlayerFightPropertyF, GetGenieProValue).
/// </summary>
public enum GamePropertyId
{
    /// <summary>
    /// The genie's talent (the property table's base property 6).
    /// </summary>
    GPI_MTalm = 6,
    /// <summary>
    /// The genie's attack speed rate, a fraction.
    /// </summary>
    GPI_MASRATE = 7,
    /// <summary>
    /// The genie's least and most attack.
    /// </summary>
    GPI_MGenieATKMin = 8,
    GPI_MGenieATKMax = 9,
}
