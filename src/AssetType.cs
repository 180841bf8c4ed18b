/// <summary>
/// The kinds of asset the pools load.
/// </summary>
public enum AssetType
{
    Model,
}
