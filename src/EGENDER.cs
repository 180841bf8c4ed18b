/// <summary>
/// A character's gender (Role.byGender).
/// </summary>
public enum EGENDER
{
    GENDER_MALE = 0,
    GENDER_FEMALE = 1,
}
