/// <summary>
/// The goods system's kinds.
/// </summary>
public class GoodsSystem
{
    /// <summary>
    /// The goods (table Index) that stands for a currency, as GameCurrency.GetCurrencyGoodsIndex
    /// gives it.
    /// </summary>
    public enum MoneyIndex
    {
    }
}
