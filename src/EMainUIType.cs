/// <summary>
/// The pages of the role window (UIRoleMain): the one to open, or the one shown. The role window
/// places its tab mark from these values (UIRoleMainCtrl.SetCheck: the property, mount and medal
/// tabs are rows 0, 1 and 2 at property - 1, mount - 2 and medal - 2), so they are fixed.
/// </summary>
public enum EMainUIType
{
    Unknow = 0,
    UIRoleProperty = 1,
    UIFashion = 2,
    UIRide = 3,
    UIMedel = 4,
}
