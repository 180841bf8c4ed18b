/// <summary>
/// The pages of the role window (UIRoleMain): the one to open, or the one shown.
/// </summary>
public enum EMainUIType
{
    Unknow = 0,
    UIRoleProperty,
    UIMedel,
    UIRide,
    UIFashion,
}
