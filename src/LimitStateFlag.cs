/// <summary>
/// One byte per limit flag, indexed by the enum value; an enum value of 6 or more throws
/// IndexOutOfRangeException.
/// </summary>
public class LimitStateFlag {
	public byte[] m_Flags = new byte[6];

	public void SetState(ESHAPE_STATE_LIMIT flag, byte _value) {
		m_Flags[(int)flag] = _value;
	}

	public bool GetState(ESHAPE_STATE_LIMIT flag) {
		// Any nonzero byte counts as limited, not only 1.
		return m_Flags[(int)flag] != 0;
	}

	public bool GetMoveLimit() {
		return GetState(ESHAPE_STATE_LIMIT.SHAPE_SC_MOVE_FORBID);
	}

	public bool GetAttackLimit() {
		return GetState(ESHAPE_STATE_LIMIT.SHAPE_SC_ATTACK_FORBID);
	}

	public bool GetSkillLimit() {
		return GetState(ESHAPE_STATE_LIMIT.SHAPE_SC_SKILL_FORBID);
	}

	public bool GetUseitemLimit() {
		return GetState(ESHAPE_STATE_LIMIT.SHAPE_SC_USEITEM_FORBID);
	}

	public bool GetHideLimit() {
		return GetState(ESHAPE_STATE_LIMIT.SHAPE_SC_HIDE_FORBID);
	}
}
