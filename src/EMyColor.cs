/// <summary>
/// The game's text colours. 1 to 7 are the goods qualities in rising order, so a quality casts
/// straight to its colour.
/// </summary>
public enum EMyColor
{
    White = 1,
    Green = 2,
    Blue = 3,
    Purple = 4,
    Orange = 5,
    Red = 6,
    Gold = 7,
    GRAY = 8,
}
