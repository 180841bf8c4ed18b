/// <summary>
/// A fashion the player owns: its index and when it ends, server seconds (-1 for never).
/// </summary>
public class MyFashionInfo
{
    public uint Index;
    public int endTime;
}
