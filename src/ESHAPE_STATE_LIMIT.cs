/// <summary>
/// What a character's state forbids, one flag each (LimitStateFlag).
/// </summary>
public enum ESHAPE_STATE_LIMIT
{
    SHAPE_SC_MOVE_FORBID = 0,
    SHAPE_SC_ATTACK_FORBID = 1,
    SHAPE_SC_SKILL_FORBID = 2,
    SHAPE_SC_USEITEM_FORBID = 3,
    SHAPE_SC_HIDE_FORBID = 4,
}
