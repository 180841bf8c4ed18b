/// <summary>
/// The server's container ids in goods messages; the bag is the first.
/// </summary>
public enum CONTAINER_TYPE
{
    CONTAINER_TYPE_BAG0 = 0,
}
