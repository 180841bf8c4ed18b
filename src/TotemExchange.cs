/// <summary>
/// An item of the totem table's exchange list (TotemCon). The exchange panel (UITotemExchange) is
/// not in this build, so nothing reads its fields.
/// </summary>
public class TotemExchange
{
}
