using System.Collections.Generic;

/// <summary>
/// A skill's levels (SkillOne.skilllvSet), from level 1.
/// </summary>
public class SkillLvSet
{
    public List<SkillLv> skill_lv = new List<SkillLv>();
}
