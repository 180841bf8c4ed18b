/// <summary>
/// Called once when the window of that id opens (UIManager.AddOpenEvent); uID is the window's id.
/// </summary>
public delegate void OnUIOpenEventHandler(int uID);
