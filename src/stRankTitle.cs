/// <summary>
/// One rank title (MSGS2C_MISC_RANKTITLEINFO; DataManager.rankTitleList).
/// </summary>
public class stRankTitle
{
}
