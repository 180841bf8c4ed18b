/// <summary>
/// A fashion the player owns: its index and when it ends, server seconds (-1 for never).
/// </summary>
public class MyFashionInfo
{
    [MemberAttribute(0)]
    public uint Index;
    [MemberAttribute(1)]
    public int endTime;
}
