/// <summary>
/// The server's ids of the player's bags, in messages that move goods between slots.
/// </summary>
public enum PLAYER_EXTEND_ID
{
    PEI_PACKET = 0,
    PEI_EQUIPPACKET = 1,
}
