/// <summary>
/// The main player's state as the screens see it: in combat or not (PlayerState.GetPlayerState).
/// </summary>
public enum EPlayerState
{
    Normal = 0,
    Fight,
}
