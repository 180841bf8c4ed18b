public enum SkillPro
{
    None = 0,
    /// <summary>
    /// Skill property ids are scattered (721–725, then 729), so they are not a contiguous range to
    /// loop over.
    /// </summary>
    Hurt = 721,     //伤害
    MP = 722,       //消耗蓝量
    MPProp = 723,   //消耗蓝量百分比
    CD = 724,       //冷却cd
    HURTPROP = 725, //伤害计算方式
    Effect = 729,   //使用预制体的名称
}
