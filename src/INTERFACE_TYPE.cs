/// <summary>
/// Windows a quest text can name (after '@' in the string table); unknown when it names none.
/// </summary>
public enum INTERFACE_TYPE
{
    INTERFACE_TYPE_UNKNOWN = 0,
}
