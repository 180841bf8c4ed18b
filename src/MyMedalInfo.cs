/// <summary>
/// One of the player's medals (Player.activateMedalLv and activateMedalExp): its id, level (0:
/// not activated) and experience toward the next level.
/// </summary>
public class MyMedalInfo
{
    [MemberAttribute(0)]
    public uint MedalID;
    [MemberAttribute(1)]
    public int Lv;
    [MemberAttribute(2)]
    public int Exp;
}
