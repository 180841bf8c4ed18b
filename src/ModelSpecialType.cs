/// <summary>
/// What a model made of a role is for: Type_UIRole is a role shown in a window.
/// </summary>
public enum ModelSpecialType
{
    None = 0,
    Type_UIRole,
}
