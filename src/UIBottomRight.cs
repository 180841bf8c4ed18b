using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bottom-right overlay: auto-fight toggle, a seven-slot skill bar, building skill help and
/// materials, the talk button and a guidance tip button.
/// </summary>
public class UIBottomRight : UIWindow
{
    bool bInit = false;

    #region Fight

    /// <summary>
    /// Set from elsewhere; FixedUpdate then refreshes the auto-fight icons once and clears it.
    /// </summary>
    public static bool bSetAutoFight;
    Item_BuildSD[] item_BSD = new Item_BuildSD[4];

    GameObject btnAutoFight;
    TweenPosition tp;

    GameObject objBuildHelp;
    GameObject objBuildHT;

    GameObject objBuldingGood;
    UILabel labBuildGN;
    ParticleSystem BGEffect;

    /// <summary>
    /// Seven slots line up with hotkey positions 0 to 6 and with the children Item_Skill0 to
    /// Item_Skill6.
    /// </summary>
    public Item_Skill[] itemSkills = new Item_Skill[7];
    /// <summary>
    /// Maps a skill ID to its slot index so cooldown, charge and clear calls can find the slot by
    /// ID.
    /// </summary>
    Dictionary<int, int> itemSkillIndex;

    UnityEngine.GameObject btnGameAtip;

    #endregion Fight
    
    #region Data

    #endregion Data
    
    #region Fun

    #region AutoHelp

    public static bool bUpdatePackageState = false;

    /// <summary>
    /// A zero ID or zero level hides the help entry at pos; pos must be 0 to 3.
    /// </summary>
    private void SetItemBSD(int pos, int sID, int sLV)
    {
        if (sID == 0 || sLV == 0)
        {
            item_BSD[pos].Hide();
        }
        else
        {
            item_BSD[pos].SetData(sID, sLV);
        }
    }

    public void SetBuildingSKillGood(string iconName, int gNum)
    {
        objBuldingGood.SetActive(true);
        objBuldingGood.transform.FindChild("sprIcon").GetComponent<UISprite>().spriteName = iconName;
        labBuildGN.text = gNum.ToString();
    }

    public void PlayBuildNumEffect()
    {
        BGEffect.Play();
    }

    /// <summary>
    /// Skipped before Init, as the label has not been looked up yet.
    /// </summary>
    public void SetBuildSkillGoodNum(int gNum)
    {
        if (bInit == true)
        {
            labBuildGN.text = gNum.ToString();
        }
    }

    /// <summary>
    /// A zero sID hides the slot but does not remove any earlier ID for this slot from
    /// itemSkillIndex.
    /// </summary>
    public void SetBuildingSkill(int sID, int sLv, int pos)
    {
        itemSkills[pos].Init();

        SetItemBSD(pos, sID, sLv);

        if (sID != 0)
        {
            itemSkills[pos].SetBuildingSkill(sID, sLv);
            itemSkillIndex[sID] = pos;
        }
        else
        {
            itemSkills[pos].gameObject.SetActive(false);
        }
    }

    #endregion AutoHelp

    #region BuildUp

    /// <summary>
    /// Riding a building swaps the auto-fight button for the build help button; the materials
    /// button is hidden only when not riding, so it may stay on while building.
    /// </summary>
    public void ShowUIByRider()
    {
        Init();

        bool bBuilding = UnitySingleton<PlayerManager>.Instance.MainPlayer.RState == RoleState.STATE_RIDEBUILDING;
        objBuildHT.SetActive(false);
        objBuildHelp.SetActive(bBuilding);

        if (!bBuilding)
        {
            objBuldingGood.SetActive(false);
        }
        btnAutoFight.SetActive(!bBuilding);
    }

    /// <summary>
    /// Toggles the help panel and shows bottom chat only while the panel is closed.
    /// </summary>
    public void ShowBuildSkillHelp()
    {
        bool bb = !objBuildHT.activeSelf;
        objBuildHT.SetActive(!objBuildHT.activeSelf);
        UnitySingleton<UIManager>.Instance.ShowBottomChatUI(!bb);
    }
    #endregion BuildUp

    public void SetSkillTime(int skillID)
    {
        if (itemSkillIndex.ContainsKey(skillID))
        {
            itemSkills[itemSkillIndex[skillID]].SetCoolDownTime();
        }
    }

    #region BuildSkill

    public void SetSkillIsSendUse(int sID)
    {
        for (int i = 0; i < itemSkills.Length; i++)
        {
            itemSkills[i].IsSendUse(sID);
        }
    }

    public void UpdataAllSkillItemIcon()
    {
        for (int i = 0; i < itemSkills.Length; i++)
        {
            itemSkills[i].UpdateSkillIconColor();
        }
    }

    #endregion BuildSkill

    #endregion Fun

    #region Skill

    /// <summary>
    /// When the main player is missing or riding a building, the building sets up the skill bar
    /// instead of this window.
    /// </summary>
    public void ShowSkill()
    {
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null && UnitySingleton<PlayerManager>.Instance.MainPlayer.RState != RoleState.STATE_RIDEBUILDING)
        {
            this.transform.FindChild("Fight").gameObject.SetActive(true);
            this.transform.FindChild("NpcTalk").gameObject.SetActive(false);
            SetSkillData();
        }
        else if (UnitySingleton<BuildingManager>.Instance.MainBuilding != null)
        {
            UnitySingleton<BuildingManager>.Instance.MainBuilding.SetSkill();
        }
    }

    public void RefreshSkilldata()
    {
        SetSkillData();
    }

    /// <summary>
    /// Rebuilds every slot from the player hotkeys; a learned skill is used first, then the general
    /// skill table. An ID found in neither is logged and its slot hidden.
    /// </summary>
    private void SetSkillData()
    {
        for (int i = 0; i < itemSkills.Length; i++)
        {
            itemSkills[i].Init();

            int tempIndex = i;
            int skillId = (int)UnitySingleton<PlayerManager>.Instance.MainPlayer.HotKey[tempIndex];

            if (skillId != 0)
            {
                if (UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex.ContainsKey(skillId))
                {
                    itemSkills[i].SetData(UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex[skillId]);
                    itemSkillIndex[(int)UnitySingleton<PlayerManager>.Instance.MainPlayer.HotKey[tempIndex]] = i;
                }
                else
                {
                    SkillOne skillinfo = UnitySingleton<DataManager>.Instance.GetSkillByID(skillId);
                    if (skillinfo != null)
                    {
                        itemSkills[i].SetData(skillinfo);
                        itemSkillIndex[(int)UnitySingleton<PlayerManager>.Instance.MainPlayer.HotKey[tempIndex]] = i;
                    }
                    else
                    {
                        if(LOG.LogError)
                            Debug.LogError("OCC " + UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation + " hotkey设置错误 " + i + " SkillID " + skillId);
                        itemSkills[i].gameObject.SetActive(false);
                    }
                }

            }
            else
            {
                itemSkills[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// A zero sID clears the cooldown on every bar slot holding a learned skill.
    /// </summary>
    public void ClearCD(int sID)
    {
        if (sID != 0)
        {
            if (itemSkillIndex.ContainsKey(sID))
            {
                itemSkills[itemSkillIndex[sID]].ClearCD();
            }
        }
        else
        {
            foreach (int i in UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex.Keys)
            {
                if (itemSkillIndex.ContainsKey(i))
                {
                    itemSkills[itemSkillIndex[i]].ClearCD();
                }
            }
        }
     }

    /// <summary>
    /// pos above 6 is ignored as there are only seven slots; preValue is the skill ID that used to
    /// sit at pos.
    /// </summary>
    public void SetSkill(int pos, int preValue)
    {
        if (pos > 6)
        {
            return;
        }

        int index = (int)pos;
        uint skillId = UnitySingleton<PlayerManager>.Instance.MainPlayer.HotKey[pos];

        if (itemSkillIndex.ContainsKey(preValue))
        {
            itemSkillIndex.Remove(preValue);
        }

        // A zero skillId is first mapped here and removed again by the branch below.
        itemSkillIndex[(int)skillId] = index;
        
        if (skillId == 0)
        {
            // Drops whatever ID the slot still showed so later lookups no longer hit this hidden
            // slot.
            itemSkillIndex.Remove(itemSkills[index].GetSkillID());
            itemSkills[(int)index].gameObject.SetActive(false);
        }
        else if (UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex.ContainsKey((int)skillId))
        {
            itemSkills[index].SetData(UnitySingleton<DataManager>.Instance.mianPlayerSkillIndex[(int)skillId]);
        }
        else
        {
            SkillOne skillinfo = UnitySingleton<DataManager>.Instance.GetSkillByID((int)skillId);
            if (skillinfo != null)
            {
                itemSkills[index].SetData(skillinfo);
                itemSkillIndex[(int)UnitySingleton<PlayerManager>.Instance.MainPlayer.HotKey[index]] = index;
            }
            else
            {
                if (LOG.LogError)
                    Debug.LogError("OCC " + UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation + " hotkey设置错误 " + index + " SkillID " + skillId);
                itemSkills[index].gameObject.SetActive(false);
            }
        }

    }

    public void UpdateSkillCharge(MSGS2C_UPDATESKILLCHARGE chargeInfo)
    {
    }

    public void ClearSkillCharge(int sID,int sChargeCount)
    {
    }
    #endregion

    #region init-UI

    private void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        objBuildHT = this.transform.FindChild("Fight/UIBuildSkillHelp").gameObject;
        for (int i = 0; i < itemSkills.Length; ++i)
        {
            itemSkills[i] = this.transform.FindChild("Fight/SkillList/Item_Skill" + i).GetComponent<Item_Skill>();
        }

        for (int i = 0; i < item_BSD.Length; i++)
        {
            item_BSD[i] = objBuildHT.transform.FindChild("Item_BSH" + (i + 1)).GetComponent<Item_BuildSD>();
        }

        itemSkills[0].ShowCD = false;
        itemSkillIndex = new Dictionary<int, int>();

        objBuildHelp = this.transform.FindChild("Fight/Btn_BuildHelp").gameObject;
        btnAutoFight = this.transform.FindChild("Btn_AutoFight").gameObject;
        objBuldingGood = this.transform.FindChild("Btn_BuildingMatrial").gameObject;
        labBuildGN = objBuldingGood.transform.FindChild("Label_Num").GetComponent<UILabel>();
        BGEffect = objBuldingGood.transform.FindChild("levelup_effect").GetComponent<ParticleSystem>();

        this.tp = this.GetComponent<TweenPosition>();
        btnGameAtip = transform.FindChild("Btn_GameAT").gameObject;
    }

    public override void InitUI()
    {
        Init();
        base.InitUI();
    }
    #endregion init-UI
    #region show-hide

    /// <summary>
    /// Resets the position that UIMove tweens, then chooses the skill bar in combat or the talk
    /// button out of it.
    /// </summary>
    public override void Show()
    {
        base.Show();
        this.transform.localPosition = Vector3.zero;
        if (PlayerState.GetPlayerState() == EPlayerState.Fight)
        {
            ShowSkill();
        }
        else
        {
            ShowNPCTalk();
        }
        
        this.SetAutoFightState();

        ShowServerTypeUI();
    }

    public void UIMove(bool bShow)
    {
        if (this.tp == null)
            return;

        if (bShow)
        {
            tp.PlayForward();
        }
        else
        {
            tp.PlayReverse();
        }
    }

    public void ShowServerTypeUI()
    {
        ShowUIByRider();

        {
            // In the special copy map the materials button shows the stack count of the configured
            // buff, or 0 when the player lacks it.
            if (SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_NORMALCOPY && (long)SceneManager.CurMapID == UnitySingleton<DataManager>.Instance.miscConfig.bloodyBattleInfo.MapID)
            {
                int nB = 0;
                BasicBuff buff = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetBuff(UnitySingleton<DataManager>.Instance.miscConfig.bloodyBattleInfo.BuffID);
                if (buff != null)
                {
                    nB = buff.nMultiple;
                }
                buff = null;
                SetBuildingSKillGood(UnitySingleton<DataManager>.Instance.miscConfig.bloodyBattleInfo.Icon, nB);
            }
            else
            {
                btnAutoFight.SetActive(btnAutoFight.activeSelf && UnitySingleton<DataManager>.Instance.FunctionCanUse((int)itemConfig.EFunction.AutoFigt, false));
            }
        }
    }

    public void ShowNPCTalk()
    {
        this.transform.FindChild("Fight").gameObject.SetActive(false);
        this.transform.FindChild("NpcTalk").gameObject.SetActive(true);
    }

    #endregion show-hide

    #region Event

    public void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "btn_ChangeTarget":
                UnitySingleton<DataManager>.Instance.ChangeToNextTarget(true);
                break;

            case "Btn_Package":

                break;

            // While the temporary auto-fight is on, a click always switches auto-fight off rather
            // than toggling it.
            case "Btn_AutoFight":
                if (UnitySingleton<PlayerManager>.Instance.MainPlayer.bAutoFightTemp)
                {
                    UnitySingleton<PlayerManager>.Instance.MainPlayer.SetAutoFight(false, false);
                }
                else
                {
                    UnitySingleton<PlayerManager>.Instance.MainPlayer.SetAutoFight(!UnitySingleton<PlayerManager>.Instance.MainPlayer.bAutoFight, false);
                }
                this.SetAutoFightState();
                break;
        }
    }

    /// <summary>
    /// The temporary auto-fight state shows as on whatever bAutoFight holds.
    /// </summary>
    void SetAutoFightState()
    {
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer != null)
        {
            if (UnitySingleton<PlayerManager>.Instance.MainPlayer.bAutoFightTemp)
            {
                transform.FindChild("Btn_AutoFight/ObjAF").gameObject.SetActive(true);
                transform.FindChild("Btn_AutoFight/ObjNF").gameObject.SetActive(false);
            }
            else
            {
                transform.FindChild("Btn_AutoFight/ObjAF").gameObject.SetActive(UnitySingleton<PlayerManager>.Instance.MainPlayer.bAutoFight);
                transform.FindChild("Btn_AutoFight/ObjNF").gameObject.SetActive(!UnitySingleton<PlayerManager>.Instance.MainPlayer.bAutoFight);
            }
        }
    }

    /// <summary>
    /// Picks the closest NORMAL creature within 10 units; with none in range, null is passed on to
    /// TouchNPC.
    /// </summary>
    public void NPCTalk()
    {
        List<Monster> monsters = UnitySingleton<MonsterManager>.Instance.GetAllMonster();
        Vector3 playerPos = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPosition();
        float dis = 10f;
        Monster topMonster = null;

        for (int i = 0; i < monsters.Count; i++)
        {
            if (monsters[i].m_MonsterType == (int)MonsterType.NORMAL)
            {
                float tmp = Vector3.Distance(monsters[i].GetPosition(), playerPos);
                if (tmp < dis)
                {
                    dis = tmp;
                    topMonster = monsters[i];
                }
            }
        }

        UnitySingleton<NetManager>.Instance.TouchNPC(topMonster, false, string.Empty);
        topMonster = null;
    }

    #endregion Event

    /// <summary>
    /// Flags are read here on the main thread, so other code may set them at any time.
    /// </summary>
    private void FixedUpdate()
    {
        if (bSetAutoFight)
        {
            bSetAutoFight = false;
            SetAutoFightState();
        }
        if (bUpdatePackageState)
        {
            _UpdatePackageState();
            bUpdatePackageState = false;
        }
    }

    /// <summary>
    /// The tip button exists only in normal copies and uncharted maps; once the online setting is
    /// on it is hidden and stays hidden.
    /// </summary>
    public void SetGameATipShow()
    {
        if (SceneManager.CurServerSceneType != ServerSceneType.REGIONAI_TYPE_NORMALCOPY
            && SceneManager.CurServerSceneType != ServerSceneType.REGIONAI_TYPE_UNCHARTED)
        {
            btnGameAtip.SetActive(false);
            return;
        }

        if (LocalSetting.GetOnlineSetting("Key_Game_A_T_O_T") == (int)EOnOffState.ON)
        {

            if(!btnGameAtip.activeSelf)
            return;

            btnGameAtip.SetActive(false);
        }
        else
            btnGameAtip.SetActive(UnitySingleton<DataManager>.Instance.NowHaveSomthingCanDo());
    }

    public void ShowGameTip()
    {
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIGameATip);
    }

    void _UpdatePackageState()
    {

    }
}
