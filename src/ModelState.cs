/// <summary>
/// The state of a character's model; equipment changes show only in the normal state.
/// </summary>
public enum ModelState
{
    Normal = 0,
}
