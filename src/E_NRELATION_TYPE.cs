/// <summary>
/// The kinds of relation between roles (UISocialMail.SendChangeSocial).
/// </summary>
public enum E_NRELATION_TYPE
{
    NRELATION_FRIEND,
}
