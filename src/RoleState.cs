/// <summary>
/// What a character is doing: at peace, or riding a building (siege engine) and using its skills.
/// </summary>
public enum RoleState
{
    STATE_PEACE = 0,
    STATE_RIDEBUILDING,
}
