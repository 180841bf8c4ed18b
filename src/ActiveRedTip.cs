/// <summary>
/// Red-dot checks an activity can have (ActiveInfo.RedTipType; 0 for none).
/// </summary>
public enum ActiveRedTip
{
    Arena = 1,
}
