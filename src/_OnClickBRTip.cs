/// <summary>
/// Passes the tip element that was clicked.
/// </summary>
public delegate void _OnClickBRTip(GoodsTip_BR br);
