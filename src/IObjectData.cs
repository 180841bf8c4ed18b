/// <summary>
/// An object the game shows with a name and a quality, read from and packed into the server's
/// bytes.
/// </summary>
public interface IObjectData
{
    string DisName { get; set; }

    int GetQuality();

    void SetBaseInfo(BinarySerializer bin);

    byte[] GetData();
}
