using UnityEngine;

internal enum SkillType
{
    /// <summary>
    /// Regular skill types use 0–5. The special kind jumps to 100, so a range check of 0–5 leaves
    /// it out.
    /// </summary>
    SKILL_TYPE_ATTACK       = 0,    //攻法技能
    SKILL_TYPE_DEFENSE      = 1,    //防御技能
    SKILL_TYPE_SUMMON       = 2,    //召唤技能（一段时间影响）
    SKILL_TYPE_STATE_BUFF   = 3,    //单体buff技能
    SKILL_TYPE_STATE_DEBUFF = 4,    //单体debuff技能
    SKILL_TYPE_PASSIVITY    = 5,    //被动技能（几乎不显示鱼地图上）
    SKILL_TYPE_SPECIALL     = 100,  //特殊技能（陷阱或加速技能等）
}
