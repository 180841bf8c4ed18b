/// <summary>
/// A buff a character carries.
/// </summary>
public class BasicBuff
{
    /// <summary>
    /// How many times it is stacked.
    /// </summary>
    public int nMultiple;
}
