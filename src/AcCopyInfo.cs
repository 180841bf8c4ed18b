/// <summary>
/// An activity copy room: whether power (bPower) and blessing (bBlessing) can be bought in it,
/// 1 for yes.
/// </summary>
public class AcCopyInfo
{
    public int bPower;
    public int bBlessing;
}
