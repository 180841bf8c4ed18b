using UnityEngine;

/// <summary>
/// The main screen's button of the PK (player-killing) penalty buff.
/// </summary>
public class UIPKBuff : MonoBehaviour
{
    /// <summary>
    /// Shows the button while the main player carries the PK buff. The PK buff and its data are
    /// not in this build, so the button stays hidden.
    /// </summary>
    public void ShowPKBuff()
    {
        gameObject.SetActive(false);
    }
}
