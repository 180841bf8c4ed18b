/// <summary>
/// A title the player has (Player.activationTitleList): its id and when it ends, server seconds
/// (0 for never).
/// </summary>
public class MyTitleInfo
{
    [MemberAttribute(0)]
    public int TitleID;
    [MemberAttribute(1)]
    public int endTime;
}
