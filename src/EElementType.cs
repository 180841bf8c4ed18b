/// <summary>
/// The elements of attacks and resistances, in the order of their names in the string table.
/// </summary>
public enum EElementType
{
    ELEMENT_WIND = 1,
    ELEMENT_FIRE = 2,
    ELEMENT_THUNDER = 3,
    ELEMENT_COLD = 4,
    ELEMENT_LIGHTNING = 5,
    ELEMENT_DARK = 6,
}
