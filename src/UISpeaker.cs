using UnityEngine;

/// <summary>
/// The speaker strip of the main screen's bottom, where the loudspeaker messages players send
/// scroll.
/// </summary>
public class UISpeaker : MonoBehaviour
{
    /// <summary>
    /// Shows the strip.
    /// </summary>
    public void ShowSpeaker()
    {
        gameObject.SetActive(true);
    }
}
