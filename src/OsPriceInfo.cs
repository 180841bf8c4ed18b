/// <summary>
/// The price the server last sent for selling goods to other players (storage's other-sell): the
/// goods, the currency type and the unit price.
/// </summary>
public static class OsPriceInfo
{
    public static uint nGoodeIndex;
    public static byte ucUnitPirceType;
    public static float fUnitPrice;
}
