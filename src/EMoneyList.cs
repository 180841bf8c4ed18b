/// <summary>
/// The player's currencies, each the index of its amount in the server's money list
/// (GameCurrency.GetCurrency). Gold, gem and coupons are the currency types 51, 52 and 53.
/// </summary>
public enum EMoneyList
{
    EML_LILIAN = 1,
    EML_FAMILYCONT = 2,
    EML_RUNESS = 3,
    EML_GOLD = 51,
    EML_GEM = 52,
    EML_COUPONS = 53,
}
