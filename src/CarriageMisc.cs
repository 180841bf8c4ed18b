/// <summary>
/// The escort carriage table's general values: the escorts a day (TotalCount).
/// </summary>
public class CarriageMisc
{
    public int TotalCount;
}
