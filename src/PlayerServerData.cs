using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player's data from the server: its script values (daily counts and the like) by name, and its
/// creation time.
/// </summary>
public partial class Player : Role
{
    public uint creatTime;
    public Dictionary<string, int> scriptData = new Dictionary<string, int>();

    /// <summary>
    /// Takes the script values the server sent: names and their values.
    /// </summary>
    public void SetScriptData(string[] names, int[] values)
    {
        for (int i = 0; names != null && values != null && i < names.Length && i < values.Length; i++)
            scriptData[names[i]] = values[i];
    }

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
        // The effect layer shows the auto-fight mark, and the bottom right the skill bar in a
        // fight (its talk button out of one).
        UIManager ui = UnitySingleton<UIManager>.Instance;
        GameObject effect = ui.GetUIByID(UI_ID_NAME.UIEffect);
        if (effect != null)
            effect.GetComponent<UIEffect>().ShowAutoFight(bAuto);
        GameObject bottomRight = ui.GetUIByID(UI_ID_NAME.UIBottomRight);
        if (bottomRight != null && bottomRight.activeSelf)
            ui.ShowUIByID(UI_ID_NAME.UIBottomRight);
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

    /// <summary>
    /// Sends the player to the role of that original name for a quest's goal: to within range of
    /// it, for the quest of that group and id in that state. As FindRole, the target is kept.
    /// </summary>
    public void FindRole(string orgName, int range, int groupID, int questID, EQuestState state)
    {
        FindRole(orgName);
    }

    /// <summary>
    /// Where the player's quest goal leads.
    /// </summary>
    public QuestTarget tragetquest = new QuestTarget();

    /// <summary>
    /// The player's camp (CampMode); 0 for none.
    /// </summary>
    public byte m_btCamp;

    public byte byGender;
    /// <summary>
    /// Set on a player made only to show another player's details.
    /// </summary>
    public bool isForCheckInfo;
    /// <summary>
    /// Whether this is the player this client plays.
    /// </summary>
    public bool isMain
    {
        get { return UnitySingleton<PlayerManager>.Instance.MainPlayer == this; }
    }

    #region 包裹
    /// <summary>
    /// The bag, the equipment bag and the quest bag, each in slot order, and their slot counts.
    /// </summary>
    public List<Goods> PackegGoods = new List<Goods>();
    public List<Goods> PackageEquip = new List<Goods>();
    public List<Goods> PackageQuest = new List<Goods>();
    public int MaxPackegItem_N;
    public int MaxPackegItem_E;
    public int MaxPackegItem_Q;
    /// <summary>
    /// What the player wears, by slot.
    /// </summary>
    public Dictionary<EQUIP_POS, Goods> PlayerEquipment = new Dictionary<EQUIP_POS, Goods>();
    public List<PetData> pets = new List<PetData>();

    /// <summary>
    /// The player's pet of that id; null when the player has none such.
    /// </summary>
    public PetData GetPetData(uint petID)
    {
        for (int i = 0; i < pets.Count; i++)
        {
            if (pets[i].ID == petID)
                return pets[i];
        }
        return null;
    }

    /// <summary>
    /// The pet the player has out.
    /// </summary>
    public PetShowData petShowData = new PetShowData();

    /// <summary>
    /// The fighting pet; null when none is out.
    /// </summary>
    public PetData GetPlayerFightPet()
    {
        return petShowData.PetID == 0 ? null : GetPetData(petShowData.PetID);
    }

    /// <summary>
    /// All the player's pets, in a list of the caller's own (it may sort it).
    /// </summary>
    public List<PetData> GetAllPetList()
    {
        return new List<PetData>(pets);
    }

    /// <summary>
    /// The player's pets other than the fighting pet.
    /// </summary>
    public List<PetData> GetPetWithoutFight()
    {
        return pets.FindAll(p => p.ID != petShowData.PetID);
    }

    /// <summary>
    /// The player's pets of that quality; the fighting pet only when bHaveFight.
    /// </summary>
    public List<PetData> GetPetsByQuality(int quality, bool bHaveFight)
    {
        return pets.FindAll(p => p.Quality == quality && (bHaveFight || p.ID != petShowData.PetID));
    }

    /// <summary>
    /// The pets that can be used up in the star rank-up being made (UIPetUp.petConsume): of the
    /// kind it asks for, with at least its star rank, quality and level; the pet being raised
    /// (UIPet.CurShowPet) is not one of them. Empty when the rank-up uses no pet.
    /// </summary>
    public List<PetData> GetPetToUp()
    {
        PetUpConsume need = UIPetUp.petConsume;
        if (need == null)
            return new List<PetData>();
        uint raisedID = UIPet.CurShowPet == null ? 0 : UIPet.CurShowPet.ID;
        return pets.FindAll(p => p.ID != raisedID && PetCanBeUsedUp(p, need.petindex, need.petRank, need.PetQuality, need.PetLevel));
    }

    /// <summary>
    /// Whether the player has a pet other than exceptID of that kind with at least that star
    /// rank, quality and level, to be used up in a rank-up.
    /// </summary>
    public bool CheckHavePetToUp(uint exceptID, uint petIndex, int rank, int quality, int level)
    {
        return pets.Exists(p => p.ID != exceptID && PetCanBeUsedUp(p, petIndex, rank, quality, level));
    }

    static bool PetCanBeUsedUp(PetData p, uint petIndex, int rank, int quality, int level)
    {
        return p.Index == petIndex && p.startRank >= rank && p.Quality >= quality && p.level >= level;
    }

    /// <summary>
    /// The equipment the pet of that id wears; empty when the player has no such pet.
    /// </summary>
    public List<PetEquipSever> GetPetEquip(uint petID)
    {
        PetData pet = GetPetData(petID);
        return pet == null ? new List<PetEquipSever>() : pet.equips;
    }

    /// <summary>
    /// How many of that pet feed (goods index) the player holds.
    /// </summary>
    public uint GetPetFeedNum(uint feedIndex)
    {
        return GetSameGoodsNum((int)feedIndex);
    }

    /// <summary>
    /// Whether the player holds any pet feed.
    /// </summary>
    public bool HaveAnyRaise()
    {
        List<PetFeed> feeds = UnitySingleton<DataManager>.Instance.petFeeds;
        for (int i = 0; i < feeds.Count; i++)
        {
            if (GetPetFeedNum((uint)feeds[i].id) > 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// When each goods cooldown type can be used again, in Time.time.
    /// </summary>
    public Dictionary<int, float> goodsCDEnd = new Dictionary<int, float>();

    /// <summary>
    /// The seconds left before goods of that goods' cooldown type can be used again; 0 when it
    /// can be used now.
    /// </summary>
    public float GetGoodsCD(Goods goods)
    {
        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(goods.OrgName);
        float end;
        if (gd == null || !goodsCDEnd.TryGetValue(gd.CoolDownType, out end))
            return 0;
        return Mathf.Max(0, end - Time.time);
    }

    /// <summary>
    /// The goods already offered to the shop by the auto sell, so each is sold once.
    /// </summary>
    HashSet<uint> autoSold = new HashSet<uint>();

    /// <summary>
    /// With auto sell on and fewer than 5 free bag slots, sells the goods the auto sell may sell
    /// (Goods.CanAuotoSell) to the shop.
    /// </summary>
    void TryAutoSellAndEat()
    {
        if (!isMain || !PackegNeedAutoSell())
            return;
        List<uint> ids = GetAutoSellGoodsID();
        for (int i = 0; i < ids.Count; i++)
        {
            if (!autoSold.Add(ids[i]))
                continue;
            Goods goods = GetGoods(ids[i]);
            MSGC2S_SHOPSELL msg = new MSGC2S_SHOPSELL();
            msg.nGoodsID = goods.ID;
            msg.nGoodsNum = (uint)goods.Amount;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
        }
    }
    #endregion

    #region 属性
    /// <summary>
    /// The player's fight properties by id (FightShapePropType and the like), as the server sends
    /// them.
    /// </summary>
    public Dictionary<int, ulong> fightProperty = new Dictionary<int, ulong>();

    /// <summary>
    /// That fight property; 0 when the server has sent none.
    /// </summary>
    public ulong GetPlayerFightProperty(int id)
    {
        ulong value;
        fightProperty.TryGetValue(id, out value);
        return value;
    }

    public ulong GetPlayerFightProperty(FightShapePropType type)
    {
        return GetPlayerFightProperty((int)type);
    }

    /// <summary>
    /// The player's fight properties that are fractions (rates), by id, as the server sends them.
    /// </summary>
    public Dictionary<int, float> fightPropertyF = new Dictionary<int, float>();

    /// <summary>
    /// That fraction property; 0 when the server has sent none.
    /// </summary>
    public float GetPlayerFightPropertyF(int id)
    {
        float value;
        fightPropertyF.TryGetValue(id, out value);
        return value;
    }

    /// <summary>
    /// The script value of that name as text; empty when the server has sent none.
    /// </summary>
    public string GetScriptDataValue(string name)
    {
        int value;
        if (scriptData.TryGetValue(name, out value))
            return value.ToString();
        return string.Empty;
    }

    /// <summary>
    /// Whether the player is alive.
    /// </summary>
    public bool isAlive = true;

    public void SetIsAlive(bool alive)
    {
        isAlive = alive;
    }

    public void ChangeHp(ulong hp)
    {
        Hp = hp;
    }

    public void ChangeMp(uint mp)
    {
        wMp = mp;
    }
    #endregion

    #region 模型
    /// <summary>
    /// The fashion set as default (0 for none) and the model of the fashion worn.
    /// </summary>
    public uint m_DefaultFashionIndex;
    public int CurFashionModelID;
    /// <summary>
    /// The state of the model; equipment changes show in the normal state only.
    /// </summary>
    public ModelState modelState = ModelState.Normal;
    /// <summary>
    /// What the model shows of the equipment, and the effects of the worn weapon and cuirass.
    /// </summary>
    public EquipInfo ShowEquip = EquipInfo.Empty();
    public Dictionary<EQUIP_POS, EffectEquipInfo> equipEffects = new Dictionary<EQUIP_POS, EffectEquipInfo>();
    bool updateModel;
    bool update_equip_effect;

    public bool IsModelState(ModelState state)
    {
        return modelState == state;
    }

    /// <summary>
    /// Puts the model back to its default (standing) action. Models play no actions in this
    /// build, so there is nothing to play.
    /// </summary>
    public void PlayDefault(bool bForce)
    {
    }

    /// <summary>
    /// The equipment of that slot changed: the model and its effects show it on the next frame.
    /// </summary>
    void SetModelShowUpdate(EQUIP_POS pos)
    {
        SetUpdateModel();
        SetUpdateEquipEffect();
    }

    /// <summary>
    /// Takes what the model shows of the equipment again.
    /// </summary>
    void UpdateEquip()
    {
        ShowEquip = GetShowEquip();
    }

    /// <summary>
    /// Takes the effects of the worn weapon and cuirass again from their strengthen level and the
    /// number of worn pieces of their suit; bHide: show none.
    /// </summary>
    void UpdateEquipEffect(bool bHide)
    {
        equipEffects.Clear();
        if (bHide)
            return;
        UpdateEquipEffect(EQUIP_POS.EPOS_WEAPON);
        UpdateEquipEffect(EQUIP_POS.EPOS_CUIRASS);
    }

    void UpdateEquipEffect(EQUIP_POS pos)
    {
        Goods goods = GetEquipment(pos);
        if (goods == null)
            return;
        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(goods.OrgName);
        if (gd == null)
            return;
        EffectEquipInfo eei = new EffectEquipInfo();
        int suitCount = GetSameSuitCount(goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_SUITID));
        DataManager.UpdateEffectEquipInfo(gd.GoodIndex, goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL), suitCount, pos == EQUIP_POS.EPOS_WEAPON, ref eei);
        equipEffects[pos] = eei;
    }

    /// <summary>
    /// The skills the enchants of the equipment in that slot give, taken off (bRemove) or put on
    /// with it. Enchant skills and their data are not in this build, so there are none to change.
    /// </summary>
    void UpdateEquipEnchantSkill(EQUIP_POS pos, Goods goods, bool bRemove = false)
    {
    }

    void Update()
    {
        UpdateModelShow();
    }
    #endregion

    #region 时装
    /// <summary>
    /// The fashions the player owns (the wardrobe), each with when it ends.
    /// </summary>
    public List<MyFashionInfo> myFashions = new List<MyFashionInfo>();

    /// <summary>
    /// The owned fashion of that index; null when the player does not own it.
    /// </summary>
    public MyFashionInfo GetMyFashionInfo(uint index)
    {
        return myFashions.Find(f => f.Index == index);
    }

    /// <summary>
    /// Whether the player owns (has activated) the fashion of that index, even if its time is up.
    /// </summary>
    public bool FashionIsActive(uint index)
    {
        return GetMyFashionInfo(index) != null;
    }

    /// <summary>
    /// The seconds the owned fashion of that index has left: -1 for one that never ends, 0 for
    /// one not owned or whose time is up.
    /// </summary>
    public int GetMyFashionLastTime(uint index)
    {
        MyFashionInfo info = GetMyFashionInfo(index);
        if (info == null)
            return 0;
        if (info.endTime == -1)
            return -1;
        return Mathf.Max(0, info.endTime - (int)(Global.ServerTime / 1000));
    }
    #endregion

    #region 称号
    /// <summary>
    /// The title the player wears (0 for none), and the titles it has: title id to when the
    /// title ends, server seconds (0 for never).
    /// </summary>
    public uint TitleID;
    public Dictionary<int, int> activationTitleList = new Dictionary<int, int>();
    #endregion

    #region 符文
    /// <summary>
    /// The player's runes (the totem window): all it owns, the equipped ones flagged IsEquip; the
    /// id of the rune in each slot, by slot (1 to 8), 0 for an empty one; the runes the bag holds
    /// at most; and the thousand-tower floor the player has passed, which opens the slots.
    /// </summary>
    public List<MyTotemRuneInfo> runeList = new List<MyTotemRuneInfo>();
    public Dictionary<int, int> myTotemPos = new Dictionary<int, int>();
    public int m_CurTotemRuneSpace;
    public int m_ThousandOverLayer;

    /// <summary>
    /// Takes the runes, their slots, the rune space and the tower floor of the enter-game data.
    /// </summary>
    public void SetRunes(EnterGameCmd msg)
    {
        runeList.Clear();
        myTotemPos.Clear();
        for (int i = 0; msg.runeids != null && i < msg.runeids.Length && i < msg.runeindexes.Length && i < msg.runelevels.Length && i < msg.runepos.Length; i++)
        {
            runeList.Add(new MyTotemRuneInfo { TotemRuneID = msg.runeids[i], TotemRuneIndex = msg.runeindexes[i], TotemRuneLevel = msg.runelevels[i], IsEquip = msg.runepos[i] > 0 });
            if (msg.runepos[i] > 0)
                myTotemPos[msg.runepos[i]] = msg.runeids[i];
        }
        m_CurTotemRuneSpace = msg.runespace;
        m_ThousandOverLayer = msg.thousandoverlayer;
    }

    public Dictionary<int, int> GetMyTotemPosInfo()
    {
        return myTotemPos;
    }

    /// <summary>
    /// The owned rune of that id; null when the player has none.
    /// </summary>
    public MyTotemRuneInfo GetRuneByID(int runeID)
    {
        return runeList.Find(r => r.TotemRuneID == runeID);
    }

    /// <summary>
    /// The id of the rune in that slot; 0 when it is empty.
    /// </summary>
    public int GetEquipRuneByPos(int pos)
    {
        int runeID;
        myTotemPos.TryGetValue(pos, out runeID);
        return runeID;
    }

    /// <summary>
    /// The owned runes but the one of that id (the selected slot's, which the list would replace;
    /// 0 leaves none out), in a new list.
    /// </summary>
    public List<MyTotemRuneInfo> GetPlayerRuneList(int exceptRuneID)
    {
        return runeList.FindAll(r => exceptRuneID == 0 || r.TotemRuneID != exceptRuneID);
    }

    /// <summary>
    /// The properties (RuneProID) that cannot be equipped again: those of the equipped runes but
    /// the one of that id (the selected slot's, which would be replaced).
    /// </summary>
    public List<int> GetRuneCanNotEquipType(int exceptRuneID)
    {
        List<int> pros = new List<int>();
        for (int i = 0; i < runeList.Count; i++)
        {
            if (runeList[i].IsEquip && runeList[i].TotemRuneID != exceptRuneID && !pros.Contains(runeList[i].RuneProID))
                pros.Add(runeList[i].RuneProID);
        }
        return pros;
    }

    /// <summary>
    /// The runes in the bag (owned, not equipped).
    /// </summary>
    public int curHaveRuneNum()
    {
        return runeList.FindAll(r => !r.IsEquip).Count;
    }

    /// <summary>
    /// The runes equipped.
    /// </summary>
    public int curUseRuneNum()
    {
        return runeList.FindAll(r => r.IsEquip).Count;
    }
    #endregion

    #region 精灵
    /// <summary>
    /// The genie's level and the experience gained in it, the evolution form whose model it
    /// shows, and the evolution experience its forms share, as the server sends them.
    /// </summary>
    public uint GenieLevel;
    public uint GenieUpExp;
    public uint GenieUseEvoID;
    public uint GenieEvoExp;

    /// <summary>
    /// The level of each evolution form the genie has unlocked, by form id.
    /// </summary>
    public Dictionary<uint, uint> genieEvoLv = new Dictionary<uint, uint>();

    /// <summary>
    /// Takes the genie's state of the enter-game data.
    /// </summary>
    public void SetGenie(EnterGameCmd msg)
    {
        GenieLevel = msg.genielevel;
        GenieUpExp = msg.genieupexp;
        GenieUseEvoID = msg.genieuseevoid;
        GenieEvoExp = msg.genieevoexp;
        genieEvoLv.Clear();
        for (int i = 0; msg.genieevoids != null && i < msg.genieevoids.Length && i < msg.genieevolvs.Length; i++)
            genieEvoLv[msg.genieevoids[i]] = msg.genieevolvs[i];
    }

    /// <summary>
    /// That evolution form's level; 0 while it is locked.
    /// </summary>
    public uint GetGenieEvoLv(uint evoID)
    {
        uint lv;
        genieEvoLv.TryGetValue(evoID, out lv);
        return lv;
    }

    public bool GenieEvoIsUnlock(uint evoID)
    {
        return GetGenieEvoLv(evoID) > 0;
    }

    /// <summary>
    /// The genie's properties by id (GamePropertyId), as the server sends them.
    /// </summary>
    public Dictionary<int, int> genieProperty = new Dictionary<int, int>();

    /// <summary>
    /// That genie property; 0 when the server has sent none.
    /// </summary>
    public int GetGenieProValue(int id)
    {
        int value;
        genieProperty.TryGetValue(id, out value);
        return value;
    }

    /// <summary>
    /// The genie experience the genie level goods in the bag give together: each goods' genie
    /// experience in the goods table (EGAP_GENIE_EXP) times its amount.
    /// </summary>
    public uint GetPlayerGenieLevelGoodExp()
    {
        uint exp = 0;
        for (int i = 0; i < PackegGoods.Count; i++)
        {
            GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(PackegGoods[i].OrgName);
            if (gd == null)
                continue;
            int one = gd.GetAddValue(EGOODS_ADDON_PRO.EGAP_GENIE_EXP);
            if (one > 0 && PackegGoods[i].Amount > 0)
                exp += (uint)one * (uint)PackegGoods[i].Amount;
        }
        return exp;
    }

    /// <summary>
    /// The genie evolution goods in the bag: the goods whose table gives evolution experience
    /// (EGAP_GENIE_EVO_EXP).
    /// </summary>
    public List<Goods> GetPlayerGenieEvoGoods()
    {
        return PackegGoods.FindAll(g =>
        {
            GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(g.OrgName);
            return gd != null && gd.GetAddValue(EGOODS_ADDON_PRO.EGAP_GENIE_EVO_EXP) > 0;
        });
    }
    #endregion

    #region 勋章
    /// <summary>
    /// The main player's medals: the level and the experience of each by medal id (level 0: not
    /// activated), from the enter-game data and the level-up's answer (MSGS2C_MEDAL_LEVELUP).
    /// </summary>
    public Dictionary<uint, int> activateMedalLv = new Dictionary<uint, int>();
    public Dictionary<uint, int> activateMedalExp = new Dictionary<uint, int>();

    /// <summary>
    /// The level of that medal; 0 when it is not activated.
    /// </summary>
    public int GetActivateMedalLv(uint medalID)
    {
        int lv;
        activateMedalLv.TryGetValue(medalID, out lv);
        return lv;
    }

    /// <summary>
    /// The experience of that medal toward its next level; 0 for none.
    /// </summary>
    public int GetActivateMedalExp(uint medalID)
    {
        int exp;
        activateMedalExp.TryGetValue(medalID, out exp);
        return exp;
    }
    #endregion

    #region 坐骑
    /// <summary>
    /// The main player's mount: its level, its experience toward the next level, and the look
    /// (a rank) it uses, from the enter-game data and the answers to the mount's requests.
    /// </summary>
    public uint myRideLevel;
    public uint myRideExp;
    public uint myRideUseRank;

    /// <summary>
    /// The rank the mount has reached at its level (the ride table).
    /// </summary>
    public uint GetMyRideRank()
    {
        return (uint)UnitySingleton<DataManager>.Instance.GetCurRideRankByLevel((int)myRideLevel);
    }

    /// <summary>
    /// The properties the mount adds at its level (the ride table); none when the table has no
    /// such level.
    /// </summary>
    public List<PropertyBase> GetMyRideProperty()
    {
        RideLevelInfo info = UnitySingleton<DataManager>.Instance.GetRideLevelInfo(myRideLevel);
        return info == null ? new List<PropertyBase>() : new List<PropertyBase>(info.proList);
    }
    #endregion

    /// <summary>
    /// The main player's elders: the ids of those it has opened, and the level of each skill
    /// enchant by elder id, then enchant id, as the enter-game data and the upgrades' replies
    /// give them.
    /// </summary>
    public List<int> openElders = new List<int>();
    public Dictionary<int, Dictionary<int, int>> elderEnchantLv = new Dictionary<int, Dictionary<int, int>>();

    /// <summary>
    /// Takes the elders opened and their enchants' levels of the enter-game data.
    /// </summary>
    public void SetElders(EnterGameCmd msg)
    {
        openElders = new List<int>(msg.elderids ?? new int[0]);
        elderEnchantLv.Clear();
        for (int i = 0; msg.enchantelders != null && i < msg.enchantelders.Length && i < msg.enchantids.Length && i < msg.enchantlvs.Length; i++)
            SetElderEnchantLv(msg.enchantelders[i], msg.enchantids[i], msg.enchantlvs[i]);
    }

    public void SetElderEnchantLv(int elderID, int enchantID, int lv)
    {
        Dictionary<int, int> levels;
        if (!elderEnchantLv.TryGetValue(elderID, out levels))
            elderEnchantLv[elderID] = levels = new Dictionary<int, int>();
        levels[enchantID] = lv;
    }

    public bool GetElderIsOpen(int elderID)
    {
        return openElders.Contains(elderID);
    }

    /// <summary>
    /// The level of that elder's skill enchant; 0 while it has none.
    /// </summary>
    public int GetElderEnchantLv(int elderID, int enchantID)
    {
        Dictionary<int, int> levels;
        int lv;
        if (elderEnchantLv.TryGetValue(elderID, out levels) && levels.TryGetValue(enchantID, out lv))
            return lv;
        return 0;
    }

    /// <summary>
    /// Whether the worn weapon is upgraded to that level or higher; false with no weapon worn.
    /// </summary>
    public bool GetMyWeaponEquipIsUpgradeLevel(int level)
    {
        Goods weapon = GetEquipment(EQUIP_POS.EPOS_WEAPON);
        return weapon != null && weapon.GetAddValue(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL) >= level;
    }

    /// <summary>
    /// Whether the worn cuirass is upgraded to that level or higher; false with none worn.
    /// </summary>
    public bool GetMyArmorEquipIsUpgradeLevel(int level)
    {
        Goods armor = GetEquipment(EQUIP_POS.EPOS_CUIRASS);
        return armor != null && armor.GetAddValue(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL) >= level;
    }

    /// <summary>
    /// The property points the player has not assigned yet.
    /// </summary>
    public int SurplusPropPoint;

    /// <summary>
    /// Uses num of that goods, telling the player when goods cannot be used now.
    /// </summary>
    public void UseGoods(Goods goods, int num)
    {
        UseGoods(goods, num, true);
    }

    /// <summary>
    /// The escort carriage the player has out; 0 for none.
    /// </summary>
    public uint CarriageID;

    /// <summary>
    /// The player's auto-fight choices (the settings window's social page).
    /// </summary>
    public AutoFightSetting autoFightSetting = new AutoFightSetting();
}

namespace Module.Log { }
