using UnityEngine;

public enum TTGM_CID
{
    /// <summary>
    /// Explicit ids 0, 1 and 7. Values 2–6 belong to no member.
    /// </summary>
    None = 0,
    TX  = 1,
    IOS = 7,
}
