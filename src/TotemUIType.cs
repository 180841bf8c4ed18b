public enum TotemUIType
{
    /// <summary>
    /// No panel shown yet.
    /// </summary>
    ERROR = -1,
    /// <summary>
    /// Implicit numbering gives TotemEQ=1, TotemFJ=2 and TotenDH=3.
    /// </summary>
    NULL = 0,
    TotemEQ,
    TotemFJ,
    TotenDH,
}
