using UnityEngine;

/// <summary>
/// The questionnaire and GM service entry of the main screen (part "UIQA" of the top right).
/// </summary>
public class UIQABtn : MonoBehaviour
{
    /// <summary>
    /// Shows the entry.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }
}
