/// <summary>
/// What the rename window (UIReName) renames.
/// </summary>
public enum ReNameType
{
    PlayerName,
}
