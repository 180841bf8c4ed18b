/// <summary>
/// Indexes of the battleground values in the player's key values (Player.HotKey).
/// </summary>
public class BATTLEGROUND_KEY
{
    /// <summary>
    /// 1 once the player has had the copy's guide (the bloody battle help); it then no longer
    /// opens by itself.
    /// </summary>
    public const int BATTLEGROUND_KEY_GUID_COPY = 20;
}
