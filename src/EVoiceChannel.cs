/// <summary>
/// The voice SDK's channels; the voice layer takes it as a parameter and names none.
/// </summary>
public enum EVoiceChannel
{
}
