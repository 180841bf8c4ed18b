/// <summary>
/// The kind of message box: an OK button only, OK and cancel, or OK and cancel with a
/// "don't ask again" check.
/// </summary>
public enum MessageTipType
{
    MessageOK,
    MessageCanel,
    TipCanel,
}
