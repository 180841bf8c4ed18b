/// <summary>
/// The button a message box was answered with.
/// </summary>
public enum EBtnType
{
    OK = 0,
    Cancel,
}
