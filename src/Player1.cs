using System.Collections.Generic;

/// <summary>
/// Player's data from the server: its script values (daily counts and the like) by name, and its
/// creation time.
/// </summary>
public partial class Player : Role
{
    public uint creatTime;
    public Dictionary<string, int> scriptData = new Dictionary<string, int>();

    /// <summary>
    /// The script value of that name, 0 when the server has sent none.
    /// </summary>
    public int GetIntData(string name)
    {
        int value;
        scriptData.TryGetValue(name, out value);
        return value;
    }

    public byte byOccupation;
    /// <summary>
    /// The occupation's awakening stage, 0 before the first.
    /// </summary>
    public int OccStage;
    public ulong Hp;
    public ulong MaxHP;
    public uint wMp;
    public uint MaxMP;
    /// <summary>
    /// Fighting power.
    /// </summary>
    public int PowerValue;
    public RoleState RState = RoleState.STATE_PEACE;
    public EAttackModel eAttackModel = EAttackModel.Peace;
    /// <summary>
    /// When the VIP (or the trial VIP) ends, server seconds; 0 for none.
    /// </summary>
    public int m_VipTime;

    /// <summary>
    /// The share of HP left, 0 to 1 (0 while MaxHP is 0).
    /// </summary>
    public float curHpBarValue()
    {
        return MaxHP == 0 ? 0f : (float)Hp / MaxHP;
    }

    /// <summary>
    /// The share of MP left, 0 to 1 (0 while MaxMP is 0).
    /// </summary>
    public float curMpBarValue()
    {
        return MaxMP == 0 ? 0f : (float)wMp / MaxMP;
    }


    /// <summary>
    /// The player's key values, by index: 0 to 6 the skills on the skill bar, 7 the default
    /// fashion shown, then the settings (SETKEY_TYPE) and the battleground keys (BATTLEGROUND_KEY).
    /// </summary>
    public uint[] HotKey = new uint[32];

    /// <summary>
    /// Auto-fight is on: bAutoFight when the player turned it on, bAutoFightTemp when the game did
    /// for a while.
    /// </summary>
    public bool bAutoFight;
    public bool bAutoFightTemp;

    /// <summary>
    /// Turns auto-fight on or off; bTemp: on for a while only. Off ends both kinds.
    /// </summary>
    public void SetAutoFight(bool bAuto, bool bTemp)
    {
        bAutoFight = bAuto && !bTemp;
        bAutoFightTemp = bAuto && bTemp;
    }

    /// <summary>
    /// Experience gained in the current level.
    /// </summary>
    public ulong Exp;

    public ulong GetCurExp()
    {
        return Exp;
    }

    /// <summary>
    /// The experience the next level takes; 0 when the table has none (the top level).
    /// </summary>
    public ulong GetNextLvNeedExp()
    {
        int exp;
        if (UnitySingleton<DataManager>.Instance.RoleExp.TryGetValue(byLevel + 1, out exp))
            return (ulong)exp;
        return 0;
    }

    /// <summary>
    /// Whether the mount system is open to the player (its function, 24).
    /// </summary>
    public bool GetRideSystemIsOpen()
    {
        return UnitySingleton<DataManager>.Instance.FunctionCanUse(24, false);
    }

    /// <summary>
    /// The buffs the player carries, by buff id.
    /// </summary>
    public Dictionary<int, BasicBuff> buffs = new Dictionary<int, BasicBuff>();

    /// <summary>
    /// The buff of that id the player carries; null when it carries none.
    /// </summary>
    public BasicBuff GetBuff(int buffID)
    {
        BasicBuff buff;
        buffs.TryGetValue(buffID, out buff);
        return buff;
    }

    /// <summary>
    /// Set while the player fights on by itself in a room (the left panel's room target was
    /// clicked).
    /// </summary>
    public bool roomAutoFight;

    /// <summary>
    /// The treasure quest the player chose, for the treasure quest window: its group and id.
    /// </summary>
    public int TreasureQuestGroupID;
    public int TreasureQuestID;

    public void SetPlayerTreasureQuest(int groupID, int questID)
    {
        TreasureQuestGroupID = groupID;
        TreasureQuestID = questID;
    }

    /// <summary>
    /// The player's VIP value (the VIP experience recharges give).
    /// </summary>
    public int m_Vip;

    /// <summary>
    /// The role (an NPC or place, by its original name) the player was last sent to find, and
    /// whether it was to fight there; empty for none.
    /// </summary>
    public string FindRoleName = string.Empty;
    public bool FindRoleFight;

    /// <summary>
    /// Sends the player to the role of that original name (bFight: to fight there). The world's
    /// path finding is not in this build, so the player is not moved; the target is kept.
    /// </summary>
    public void FindRole(string orgName, bool bFight = false)
    {
        FindRoleName = orgName;
        FindRoleFight = bFight;
    }
}
