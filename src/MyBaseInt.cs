/// <summary>
/// A number wrapped in an element of its own (MiscConfig.NoWarBuffList).
/// </summary>
public class MyBaseInt
{
}
