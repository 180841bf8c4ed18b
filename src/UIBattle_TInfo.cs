/// <summary>
/// The battle information panel shown in a copy room.
/// </summary>
public class UIBattle_TInfo : UIWindow
{
}
