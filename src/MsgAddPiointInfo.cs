/// <summary>
/// Points for one property (MSGC2S_PROPERTY_ASSIGNPOINT).
/// </summary>
public class MsgAddPiointInfo
{
    /// <summary>
    /// Property, from 1.
    /// </summary>
    [MemberAttribute(0)]
    public uint nProp;
    [MemberAttribute(1)]
    public uint nPoint;
}
