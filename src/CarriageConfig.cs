/// <summary>
/// The escort carriage table.
/// </summary>
public class CarriageConfig
{
    public CarriageMisc misc = new CarriageMisc();
}
