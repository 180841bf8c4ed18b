/// <summary>
/// A level of a skill: the string id of its description's format, and the values that fill it,
/// separated by full-width commas.
/// </summary>
public class SkillLv
{
    public int LevelDesc;
    public string DescInfo = string.Empty;
}
