/// <summary>
/// Activities the code names; each value is the activity's ID in the activity table.
/// </summary>
public enum ActiveType
{
    Arena = 1,
}
