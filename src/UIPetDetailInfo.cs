using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 宠物详细信息面板
/// </summary>
public class UIPetDetailInfo : MonoBehaviour
{
    /// <summary>
    /// Slot counts match the child names looked up in InitCompent: Item_PetSkill1..3 and
    /// Item_PetEquip1..4.
    /// </summary>
    private const int PetSkillMaxNum = 3;
    private const int PetEquipMaxNum = 4;
    /// <summary>
    /// Top star rank; at this rank a rank-up raises quality instead and restarts at star 1, and the
    /// star slider shows startRank / 5.
    /// </summary>
    private const int PetSarMax = 5;
    private const int PetQualityMax = 5;
    /// <summary>
    /// 背包宠物可装备从创建角色界面跳过来
    /// </summary>
    public static bool bNeedRefreshPetData = false;
    /// <summary>
    /// Set by other screens and consumed in FixedUpdate, which plays the exp bar animation once and
    /// then clears the flag.
    /// </summary>
    public static bool bPetUpRefresh = false;
    /// <summary>
    /// 显示装备
    /// </summary>
    public static uint wantShowEquipID = 0;
    /// <summary>
    /// 显示装备强化
    /// </summary>
    public static bool bOpenEquipStren = false;
    /// <summary>
    /// 装备强化ID
    /// </summary>
    public static uint WantStrengthEquipID = 0;
    private UILabel labName;
    private UILabel labFP;
    private UISprite sprExp;
    private UILabel labLv;
    private UISlider sliStar;
    private UILabel labLPro, labMPro, labPetType, labRPro;
    /// <summary>
    /// 拿出宠物前
    /// </summary>
    private int curPetLv;
    /// <summary>
    /// 模型放置
    /// </summary>
    private Transform tModelPos;

    /// <summary>
    /// 宠物ID
    /// </summary>
    private uint curPetID = 0;
    /// <summary>
    /// 宠物自身资源前缀
    /// </summary>
    private string curPetModleName;
    /// <summary>
    /// 显示模型ID
    /// </summary>
    private int curshowModleID = 0;

    private uint curPetIndex = 0;

    /// <summary>
    /// 模型GameObject
    /// </summary>
    private GameObject objModel;

    /// <summary>
    /// 宠物技能
    /// </summary>
    private Item_PetSkill[] itemSkills = new Item_PetSkill[PetSkillMaxNum];
    /// <summary>
    /// 宠物装备Items
    /// </summary>
    private Item_PetGood[] itemGood = new Item_PetGood[PetEquipMaxNum];
    /// <summary>
    /// 宠物技能详细
    /// </summary>
    private UIPetSkillDesc uiSkillDetail;
    /// <summary>
    /// 宠物模型调整所需参数
    /// </summary>
    private float fScale = 1f, posY = 0;
    //宠物装备列表
    private UIPetEquipList uiPetEquipList;
    //宠物装备详细
    private UIPetEquip uiPetEquip;
    //装备强化
    private UIPetEquipStren uiPetEquipStren;
    //转身回来
    private bool GoStrenFromEquipList = false;
    //=======特效 宠物模型动画
    private ParticleSystem objLvUpEffect;

    /// <summary>
    /// Guards InitCompent so child lookups run once, however many of Show, ShowEmpty and SetData
    /// call it.
    /// </summary>
    private bool bInit = false;


    //滑动控制
    private float sliGoTime = 0.5f;
    /// <summary>
    /// While true, FixedUpdate keeps moving the exp bar toward sliEndValue until sliGoTime runs
    /// out.
    /// </summary>
    private bool GoSlider = false;
    /// <summary>
    /// True when the level changed, so the bar first fills to 1, then resets and moves to the new
    /// value.
    /// </summary>
    private bool sliToOne = false;
    private float sliEndValue = 0;

    //===========需要驯化提醒
    private GameObject objFeedTip;
    private GameObject objTalenceTip;
    private GameObject objRUpTip;
    /// <summary>
    /// 当前宠物是否可以升级
    /// </summary>
    public static bool fightPetCanRU = false;
    /// <summary>
    /// 战斗出战宠物是否可以驯养
    /// </summary>
    public static bool fightPetCanLU = false;
    /// <summary>
    /// 战斗出战宠物是否可以可以天赋
    /// </summary>
    public static bool fightPetCanTU = false;
    /// <summary>
    /// Looks up children by fixed path, so renaming any of them in the prefab breaks this lookup on
    /// first use.
    /// </summary>
    private void InitCompent()
    {
        if (bInit) return;
        bInit = true;
        int i = 0;
        for (i = 0; i < PetSkillMaxNum; i++)
        {
            itemSkills[i] = transform.FindChild("Item_PetSkill" + (i + 1).ToString()).GetComponent<Item_PetSkill>();
        }

        for (i = 0; i < PetEquipMaxNum; i++)
        {
            itemGood[i] = transform.FindChild("Item_PetEquip" + (i + 1).ToString()).GetComponent<Item_PetGood>();
        }
        labFP = transform.FindChild("Lab_FPower").GetComponent<UILabel>();
        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        labLv = transform.FindChild("Lab_LV").GetComponent<UILabel>();
        labLPro = transform.FindChild("Lab_LPro").GetComponent<UILabel>();
        labMPro = transform.FindChild("Lab_MPro").GetComponent<UILabel>();
        labRPro = transform.FindChild("Lab_RPro").GetComponent<UILabel>();
        sprExp = transform.FindChild("sli_Exp").GetComponent<UISprite>();
        labPetType = transform.FindChild("Lab_PetType").GetComponent<UILabel>();
        sliStar = transform.FindChild("sli_Star").GetComponent<UISlider>();
        tModelPos = transform.FindChild("ModelPos/ModelPos");
        uiPetEquipList = transform.FindChild("UIPetGoods").GetComponent<UIPetEquipList>();
        uiPetEquip = transform.FindChild("UIPetEquip").GetComponent<UIPetEquip>();
        uiPetEquipStren = transform.FindChild("UIPetGoodStrength").GetComponent<UIPetEquipStren>();
        uiSkillDetail = transform.FindChild("UISkillDesc").GetComponent<UIPetSkillDesc>();
        objLvUpEffect = transform.FindChild("shengji_effect").GetComponent<ParticleSystem>();
        objFeedTip = transform.FindChild("Btn_Fit/sprRedPoint").gameObject;
        objTalenceTip = transform.FindChild("Btn_Aptitude/sprRedPoint").gameObject;
        objRUpTip = transform.FindChild("Btn_UpStar/sprRedPoint").gameObject;
    }

    /// <summary>
    /// 隐藏装备
    /// </summary>
    public void HideEquip()
    {
        tModelPos.gameObject.SetActive(true);
        uiPetEquip.Hide();
        uiPetEquipList.Hide();
        uiPetEquipStren.Hide();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        InitCompent();
        //刷新是否战斗出战宠物能提示
        CheckFightPetCanLvUp();
        CheckFightPetCanRankUp();
        CheckFightPetCanTalentUp();
        SetTipShow();
        gameObject.SetActive(true);
    }
    /// <summary>
    /// 刷新是否战斗出战宠物能FIGHT的提示
    /// </summary>
    public void SetTipShow()
    {
        // Hint dots show only while the displayed pet is the fighting pet; an ID of 0 means
        // nothing is displayed, so no dots.
        bool bfcanshow = UnitySingleton<PlayerManager>.Instance.MainPlayer.petShowData.PetID == curPetID &&curPetID!=0;
        this.objRUpTip.SetActive(fightPetCanRU&& bfcanshow);
        this.objTalenceTip.SetActive(fightPetCanTU && bfcanshow);
        this.objFeedTip.SetActive(fightPetCanLU && bfcanshow);
    }

    public void ShowEmpty()
    {
        InitCompent();
        ClearModel();
        curshowModleID = 0;
        curPetIndex = 0;
        curPetModleName = string.Empty;
        labFP.text = string.Empty;
        labName.text = string.Empty;
        labPetType.text = string.Empty;
        labMPro.text = string.Empty;
        labLv.text = string.Empty;
        labLPro.text = string.Empty;
        labRPro.text = string.Empty;
        sprExp.fillAmount = 0;
        sliStar.value = 0f;
        for (int i = 0; i < PetSkillMaxNum; ++i )
        {
            itemSkills[i].SetEmpty();
        }
        for (int j = 0; j < PetEquipMaxNum; ++j)
        {
            itemGood[j].SetEmpty();
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(PetData pd, bool refreshAll = true)
    {
        InitCompent();
        uiSkillDetail.Hide();
        // Returns without touching any field, so the panel keeps showing the previous pet when the
        // index has no info.
        if (pd == null || !UnitySingleton<DataManager>.Instance.HasThisPetInfo(pd.Index))
        {
            if (LOG.LogError)
            {
                Debug.LogError("No Find Pet Index: " + (pd == null ? "null" : pd.Index.ToString()));
            }
            return;
        }

        curPetLv = pd.level;
        labFP.text = pd.GetFightPower().ToString();
        curPetID = pd.ID;
        curPetIndex = pd.Index;
        OnePetInfo opi = UnitySingleton<DataManager>.Instance.GetPetInfoByIndex(pd.Index);
        // Reloads the model only when the model ID changes, so switching between pets that share a
        // model keeps the current object.
        if (curshowModleID != opi.baseinfo.ModelID)
        {//创建新模型
            // ClearModel must run before curPetModleName is replaced, since it returns the old
            // object to the pool under the old name.
            ClearModel();
            curshowModleID = opi.baseinfo.ModelID;
            curPetModleName = UnitySingleton<DataManager>.Instance.GetModelName(curshowModleID);
            fScale = opi.baseinfo.PetFcubage;
            posY = opi.baseinfo.PetHighOffset;
            // Loading is asynchronous; OnModelLoadEnd uses the fScale and posY set just above.
            UnitySingleton<PoolManager>.Instance.TryGetPoolObjct(curPetModleName, AssetType.Model, new OnLoadPool(OnModelLoadEnd),true);
        }
        labPetType.text = UnitySingleton<DataManager>.Instance.GetString(opi.baseinfo.PetTypeDesc);

        string lPro = string.Empty, rPro = string.Empty, mPro = string.Empty;
        // The three property labels are always set to empty here; itemPros is not read.
        List<PropertyBase> itemPros = opi.GetPetProBase(pd.startRank, pd.Quality);
        labLPro.text = lPro;
        labRPro.text = rPro;
        labMPro.text = mPro;
        labLv.text = "LV." + pd.level.ToString();
        labName.text = pd.GetPetName();
        sliStar.value = pd.startRank / (float)PetSarMax;
        // With refreshAll false, UpdateUpSlider owns the exp bar, so the bar is not reset in the
        // middle of the animation.
        if (refreshAll)//是否是经验变化刷新
            sprExp.fillAmount = pd.CurMaxExp == 0 ? 1f : 1f*pd.CurExp / pd.CurMaxExp;
        //技能
        for (int i = 0; i < PetSkillMaxNum; ++i)
        {
            // Slots beyond the pet's skill count are blanked, e.g. two skills leave slot 3 empty.
            if (i > pd.PetCurSkill.Count - 1)
            {
                itemSkills[i].SetEmpty();
            }
            else
            {
                itemSkills[i].SetData(pd.PetCurSkill[i].skillID, pd.PetCurSkill[i].skillLv);
            }
        }
        //装备
        SetGoodEquip();
        SetTipShow();
    }

    /// <summary>
    /// 设置宠物装备
    /// </summary>
    private void SetGoodEquip()
    {
        List<PetEquipSever> itemList = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPetEquip(curPetID);
        // All slots are cleared first so a slot with no equipment in the list shows as empty;
        // positions outside the four cases are ignored.
        SetPetEquipEmpty();
        for (int i = 0; i < itemList.Count;++i )
        {
            switch ((PETEQUIP_POS)itemList[i].EquipPos)
            {
                case PETEQUIP_POS.PETEPOS_WEAPON:
                    {
                        itemGood[0].SetData(itemList[i].eID, (int)itemList[i].upLevel, (int)itemList[i].eIndex);
                    }
                    break;
                case PETEQUIP_POS.PETEPOS_NECKLACE:
                    {
                        itemGood[1].SetData(itemList[i].eID, (int)itemList[i].upLevel, (int)itemList[i].eIndex);
                    }
                    break;
                case PETEQUIP_POS.PETEPOS_GLOVE:
                    {
                        itemGood[2].SetData(itemList[i].eID, (int)itemList[i].upLevel, (int)itemList[i].eIndex);
                    }
                    break;
                case PETEQUIP_POS.PETEPOS_MEDAL:
                    {
                        itemGood[3].SetData(itemList[i].eID, (int)itemList[i].upLevel, (int)itemList[i].eIndex);
                    }
                    break;
            }
        }
      
    }
    /// <summary>
    /// 设置为空
    /// </summary>
    private void SetPetEquipEmpty()
    {
        for (int i = 0; i < PetEquipMaxNum;++i )
        {
            itemGood[i].SetEmpty();
        }
    }
    /// <summary>
    /// 显示宠物装备框
    /// </summary>
    /// <param name="itemPos">装备位置</param>
    public void ShowGoodUI(int itemPos)
    {
        tModelPos.gameObject.SetActive(true);
        if(itemGood[itemPos].IsEmpty)
        {
            // The list takes 1-based slot positions, so slot 0 is passed as 1.
            uiPetEquipList.Show(itemPos + 1);
            uiPetEquip.Hide();
        }
        else
        {

            uiPetEquip.SetData(itemGood[itemPos].GetEquipID(), true);
            uiPetEquipList.gameObject.SetActive(false);
            // The list stays hidden but remembers the slot, so Btn_Change and CloseEquip can
            // reopen it for the right position.
            uiPetEquipList.SetCurShowType(itemPos+1);
            
        }
    }

    public void OnModelLoadEnd(Pool modelPool)
    {
        // A failed load leaves objModel null and curshowModleID set, so the same model is not
        // requested again until the ID changes.
        if (modelPool == null)
        {
            if (LOG.LogError)
            { 
                Debug.LogError("创建模型错误：" + curPetModleName);
            }
            return;
        }
        // A load for a pet shown before this one is dropped.
        if (modelPool.name != curPetModleName)
            return;
        if (objModel != null)
        {
            UnitySingleton<PoolManager>.Instance.BackPool(curPetModleName, objModel);
        }
        objModel = modelPool.GetObject();
        SetModel();
    }

    /// <summary>
    /// 清除模型
    /// </summary>
    private void ClearModel()
    {
        // Resetting the ID makes the next SetData reload a model even for the same pet.
        curshowModleID = 0;
        if (objModel != null)
        {
            // With no pool name the object cannot be returned, so it is destroyed.
            if (string.IsNullOrEmpty(curPetModleName))
            {
                GameObject.DestroyObject(objModel);
            }
            else
            {
                UnitySingleton<PoolManager>.Instance.BackPool(curPetModleName, objModel);
            }
            objModel = null;
        }
    }

    private void SetModel()
    {
        objModel.gameObject.SetActive(true);
        objModel.transform.parent = tModelPos;
        objModel.transform.localPosition = new Vector3(0f, posY, 0f);
        objModel.transform.localScale = Vector3.one * fScale;
        objModel.transform.localRotation = Quaternion.identity;
        SZUIRenderQueueToWidget uiRender = objModel.gameObject.AddComponent<SZUIRenderQueueToWidget>();
        uiRender.CHangeWIthNew();
        // The model root is turned 180 degrees about Y every time a model is attached.
        tModelPos.localRotation = Quaternion.Euler(new Vector3(0, -180f, 0));//模型也反转180度
    }
    //===================宠物升级========================
    /// <summary>
    /// 当前宠物升级
    /// </summary>
    private void ShowPetLevelUp(PetData pData)
    {
        sliGoTime = 0.5f;
        sliToOne = curPetLv != pData.level;//是否升级
        // The target fill is the exp fraction, e.g. 30 of 120 gives 0.25; a CurMaxExp of 0 (no
        // experience to take) shows a full bar.
        sliEndValue = pData.CurMaxExp == 0 ? 1f : 1f*pData.CurExp/pData.CurMaxExp;
        GoSlider = true;
        UpdateUpSlider();
    }
    /// <summary>
    /// 角色经验变化
    /// </summary>
    private void UpdateUpSlider()
    {
        if (GoSlider)
        {
            sliGoTime -= Time.deltaTime;
            if (sliToOne)
            {
                // When the fill-to-full phase ends, the data is refreshed without resetting the
                // bar, the effect and sound play, and the timer restarts for the second phase.
                if (sliGoTime <= 0.01f)
                {
                    sliToOne = false;
                    //刷新数据
                    SetData(UIPet.CurShowPet, false);
                    //宠物升级
                    objLvUpEffect.Play();
                    UnitySingleton<SoundManager>.Instance.PlaySoundForce(2014, false);
                    sprExp.fillAmount = 0;
                    sliGoTime = 0.5f;
                }
                // Eases toward full: the step grows as the 0.5 s timer runs down, e.g. with 0.2 s
                // left it moves 30% of the remaining gap.
                sprExp.fillAmount += (1 - sprExp.fillAmount) * (0.5f - sliGoTime);
            }
            else
            {
                if (sliGoTime <= 0.01f)
                {
                    GoSlider = false;
                    // Snaps to the exact target; the easing line below then adds nothing because
                    // the gap is zero.
                    sprExp.fillAmount = sliEndValue;
                }
                sprExp.fillAmount += (sliEndValue - sprExp.fillAmount) * (0.5f - sliGoTime);
            }


        }
    }
    /// <summary>
    /// 检测当前出战宠物是否可升阶
    /// </summary>
    public static bool CheckFightPetCanRankUp()
    {
        PetData fightPetData = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerFightPet();
        // The static flag is cleared first so every early return leaves the hint off.
        fightPetCanRU = false;
        if (fightPetData == null)
        {
            return false;
        }
        // Star 5 with quality 5 is the ceiling; there is no further row to look up.
        if (fightPetData.startRank == PetSarMax && fightPetData.Quality == PetQualityMax)
        {//宠物满级了
            return false;
        }
        OnePetInfo opi = UnitySingleton<DataManager>.Instance.GetPetInfoByIndex(fightPetData.Index);
        if (opi == null)
        {
            return false;
        }
        PetSarInfo psinfo = null;
        // At the top star, the next step is star 1 of the next quality.
        if (fightPetData.startRank == PetSarMax)
        {
            uint newQua = ( uint)(fightPetData.Quality + 1);
            psinfo = UnitySingleton<DataManager>.Instance.GetPetStarInfo(newQua, fightPetData.Index, 1);
        }
        else
        {
            int newStar = fightPetData.startRank + 1;
            psinfo = UnitySingleton<DataManager>.Instance.GetPetStarInfo((uint)fightPetData.Quality, fightPetData.Index, newStar);
        }
        if (psinfo == null)
        {
            return false;
        }
          
        if ( GameCurrency.Gold < psinfo.gold)
        {
            return false;
        }
        //消耗
        for ( int i = 0 ; i < psinfo.petUpConsume.Count;i++)
        {
            // Each consume entry requires either an item (suffid) or a pet (petindex); entries
            // with neither are not checked.
            if (psinfo.petUpConsume[i].suffid > 0)
            {
                uint someID = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(psinfo.petUpConsume[i].suffid);
                if (someID < psinfo.petUpConsume[i].count)
                {//数量不够
                    return false;
                }
            }
            else if (psinfo.petUpConsume[i].petindex > 0)
            {
                // Passes the fighting pet's own ID so it is not counted as material for itself.
                if (!UnitySingleton<PlayerManager>.Instance.MainPlayer.CheckHavePetToUp(fightPetData.ID,psinfo.petUpConsume[i].petindex, psinfo.petUpConsume[i].petRank, psinfo.petUpConsume[i].PetQuality, psinfo.petUpConsume[i].PetLevel))
                {//没有所需宠
                    return false;
                }
            }
        }
        fightPetCanRU = true;
        return true;
    }
    /// <summary>
    /// 检测战斗宠物等级是否能升级
    /// </summary>
    public static bool CheckFightPetCanLvUp()
    {
        PetData fightPetData = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerFightPet();
        fightPetCanLU = false;
        if (fightPetData == null)
        {
            return false;
        }
        // The pet can be fed only while its level is below the player's level and the player holds
        // some feeding item.
        if(fightPetData.level<UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel && UnitySingleton<PlayerManager>.Instance.MainPlayer.HaveAnyRaise() )
        {
            fightPetCanLU = true;
            return true;
        }
        return false;
    }
    /// <summary>
    /// 检测当前出战宠物天赋是否可提升
    /// </summary>
    public static bool CheckFightPetCanTalentUp()
    {
        PetData fightPetData = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerFightPet();
        fightPetCanTU = false;
        if (fightPetData == null)
        {
            return false;
        }
        int haveTalentPoint = (int)fightPetData.TalentPoint;


        OnePetInfo opi = UnitySingleton<DataManager>.Instance.GetPetInfoByIndex(fightPetData.Index);
        if (opi == null)
        {
            return false;
        }
        // Talent groups 1 to 3; each group has two choices, SID1 and SID2, and the pet holds at
        // most one of them.
        for (int i = 1; i <=3; ++i)
        {
            PetTalentIInfo type = opi.petTalent.GetTalentInfo(i);
            if (type != null)
            {
                PetTalentAddInfo addInfo = fightPetData.GetTalentAddInfo(type.SID1);//已经拥有侧一个天赋
                if (addInfo != null)
                {//已经拥有技能都看是否可以提升
                    fightPetCanTU = _CheckHaveTalentSKillCanUp(addInfo,fightPetData.startRank,fightPetData.Quality, haveTalentPoint);
                    if (fightPetCanTU)
                    {
                        return fightPetCanTU;
                    }
                }
                else
                {
                    addInfo = fightPetData.GetTalentAddInfo(type.SID2);
                    if (addInfo != null)
                    {//已经拥有技能看是否可以提升
                        fightPetCanTU = _CheckHaveTalentSKillCanUp(addInfo, fightPetData.startRank, fightPetData.Quality, haveTalentPoint);
                        if (fightPetCanTU)
                        {
                            return fightPetCanTU;
                        }
                    }
                    else if (fightPetData.Quality > type.OpenQuality || fightPetData.startRank >= type.OpenStar && fightPetData.Quality == type.OpenQuality)
                    {
                        fightPetCanTU = true;
                        return true;
                    }
                }

            }
        }
        return false;
    }
    private static bool _CheckHaveTalentSKillCanUp(PetTalentAddInfo talentInfo, int pStar, int pQua, int havePoint)
    {
        //鉴定是否有这个宠物天赋
        if (UnitySingleton<DataManager>.Instance.GameHaveThisPetTalent((int)talentInfo.TalentID))
        {//有
            PetTalentInfo info = UnitySingleton<DataManager>.Instance.GetPetTalentInfo((int)talentInfo.TalentID);
            PetTalentLevel petTLv = UnitySingleton<DataManager>.Instance.GetPetTalentLevelInfo(info, (int)talentInfo.TalentLv + 1);
            int nextLvMaxNum = info.petTLevel.Count;
            // A talent already at the last defined level, or with no row for the next level,
            // cannot go further.
            if (nextLvMaxNum == talentInfo.TalentLv||petTLv==null)
            {//满级
                return false;
            }
            if (petTLv != null)
            {
                //鉴定技能是否可以提升
                if (havePoint >= petTLv.point && pQua > petTLv.condquality || havePoint >= petTLv.point && pQua == petTLv.condquality && pStar >= petTLv.condrank)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 心跳刷新
    /// </summary>
    private void _refresh()
    {
        //刷新宠物数据
        if (bNeedRefreshPetData)
        {
            SetData(UIPet.CurShowPet);
            if (uiPetEquip.bInLeft)//为装备
            {
                uiPetEquip.Hide();
                tModelPos.gameObject.SetActive(true);
            }
            bNeedRefreshPetData = false;
        }
    }

    private void _petUp()
    {
        if (bPetUpRefresh)
        {
            ShowPetLevelUp(UIPet.CurShowPet);
            if (uiPetEquip.bInLeft)//为装备
            {
                uiPetEquip.Hide();
                tModelPos.gameObject.SetActive(true);
            }
            bPetUpRefresh = false;
        }
    }

    private void _strenquip()
    {
        if (bOpenEquipStren)
        {
            // The request is cleared before handling so it runs once, even when the strengthen
            // panel fails to open.
            bOpenEquipStren = false;
            if (WantStrengthEquipID > 0)
            {
                //如果打开
                if (uiPetEquipStren.SetData(WantStrengthEquipID,false))
                {
                    // Remembers whether the equipment list was open, so CloseEquipStren knows
                    // whether to go back to it.
                    GoStrenFromEquipList = uiPetEquipList.isActiveAndEnabled;
                    uiPetEquip.Hide();
                    tModelPos.gameObject.SetActive(true);
                    uiPetEquipList.gameObject.SetActive(false);
                }
                WantStrengthEquipID = 0;
            }
        }
    }

    private void _showEquip()
    {
        if (wantShowEquipID > 0)
        {
            uiPetEquip.SetData(wantShowEquipID, false);
            tModelPos.gameObject.SetActive(false);
            wantShowEquipID = 0;
        }
    }
    /// <summary>
    /// Polls the static request flags set by other screens; each handler clears its own flag after
    /// acting.
    /// </summary>
    private void FixedUpdate()
    {
        UpdateUpSlider();
        //每帧更新数据
        _refresh();
        _petUp();
        _strenquip();
        _showEquip();
    }

    public void ReFreshEquipList()
    {
        uiPetEquipList.ReFreshByType();
    }

    public bool CloseEquip()
    {
        uiPetEquip.Hide();
        // A true return tells the caller the close went back to the equipment list.
        if (uiPetEquip.bInLeft)
        {
            uiPetEquipList.gameObject.SetActive(true);
            tModelPos.gameObject.SetActive(true);
            return true;
        }

        return false;
    }
    public bool CloseEquipStren()
    {
        uiPetEquipStren.Hide();
        if(GoStrenFromEquipList)
        {
            
            uiPetEquipList.ReFreshByType();
            return true;
        }
        else
        {
            uiPetEquipList.Hide();
        }
        return false;
    }
    /// <summary>
    /// 显示宠物技能详细
    /// </summary>
    private void ShowPetSkillDesc(int pos)
    {
        if (!itemSkills[pos].IsEmpty)
        {
            uiSkillDetail.SetData(itemSkills[pos].GetSkillID(), itemSkills[pos].GetSkillLevel(),curPetIndex);
        }
    }
    public void _OnClick(string btnName)
    {
        if (btnName.StartsWith("Item_PetSkill"))
        {
            // Child names carry a 1-based position, e.g. Item_PetSkill2 maps to slot index 1.
            int skillPos = int.Parse(btnName.Replace("Item_PetSkill", string.Empty));
            ShowPetSkillDesc(skillPos-1);
        }
        else switch (btnName)
            {
                case "Btn_Change":
                    {
                        uiPetEquipList.Show((int)uiPetEquip.GetEquipPos());
                        tModelPos.gameObject.SetActive(true);
                        uiPetEquip.Hide();
                    }
                    break;
            }

    }


}
