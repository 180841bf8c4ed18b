/// <summary>
/// The stages of the game's start, in order.
/// </summary>
public enum EAppState
{
    _00_StartScene,
    _01_CheckVersion,
    _02_DataInitialize,
}
