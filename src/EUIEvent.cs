/// <summary>
/// What happened to a controller's part (UIController.OnUIEvent).
/// </summary>
public enum EUIEvent
{
    /// <summary>
    /// The part (a button) was clicked.
    /// </summary>
    Click,
}
