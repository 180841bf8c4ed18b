/// <summary>
/// One of the player's fight properties (Player.fightProperty): its id and value.
/// </summary>
public class MyFightProperty
{
    [MemberAttribute(0)]
    public int ID;
    [MemberAttribute(1)]
    public ulong Value;
}
