/// <summary>
/// Occupations as goods limit them: OCC_Common (0) is any occupation.
/// </summary>
public enum OCC_TYPE
{
    OCC_Common = 0,
    OCC_TYPE_STAR = 4,
}
