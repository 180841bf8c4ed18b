/*
 * Turns loaded configuration assets into lookup tables and keeps player state that the server
 * sends as byte blobs, so the view and control code can query both directly. The configuration
 * covers composition recipes, recast settings, buildings, daily vitality, equipment effects and
 * experience. Each load callback receives a UnityEngine.Object, casts it to its config type and
 * fills static or instance fields. The query methods read those fields with no null checks, so
 * each callback must run before its getters are used. Storage and vitality blobs are read in a
 * fixed order of ints, and each read clears its collections first, so it replaces the old state
 * rather than merging into it.
 */
using UnityEngine;
using ProtoTable;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;
using DG.Tweening;
using System.Linq;
using Utility;

/// <summary>
/// 在这里进行数据转化处理，便于View和Control层直接使用，加快读表速度
/// </summary>
public partial class DataManager : UnitySingleton<DataManager>, IManager
{
    #region 武器锻造

	/// <summary>
	/// Returns the compose list id registered for a goods index used as a raw material, or 0 when
	/// none exists. Only the first recipe that lists the item as raw is stored, so a result of 0
	/// cannot be told apart from a recipe whose list id is 0.
	/// </summary>
	static int HC_GetRawid(int goodsIndex)
	{
		if (hc_rawid_id.ContainsKey(goodsIndex))
			return hc_rawid_id[goodsIndex];
		else
			return 0;
	}


    /// <summary>
    /// 检查是否可以合成指定物品
    /// </summary>
    /// <param name="goodsindex"></param>
    /// <returns></returns>
    public static bool CanHeCheng(int goodsindex)
    {
        // An item counts as composable if it is either a recipe target or a raw material of some
        // recipe.
        return hc_rawid_id.ContainsKey(goodsindex) || hc_target_id.ContainsKey(goodsindex);
    }
    #endregion

    #region 合成

    /// <summary>
    /// Merges the recipe's material list into total counts per goods index, then checks each total
    /// against what the main player holds. Example: materials A×2, A×3, B×1 with GoodsIndex = A and
    /// addMe true. A becomes 2, drops to 1 for the held item, then rises to 4, and B is 1. The
    /// result is true only if the player owns at least 4 A and 1 B.
    /// </summary>
    public static bool HeChengCanUp(int GoodsIndex, bool addMe = true)
    {
        if (!CanHeCheng(GoodsIndex)) return false;
        // The loop uses mc without a null check, so this lookup must return a recipe for any index
        // that passed CanHeCheng.
        MyCompose mc = GetMyComposeByGoods(GoodsIndex);
        Dictionary<int, int> xl = new Dictionary<int, int>();
        bool ret = true;
        for (int i = 0; i < mc.goods_materials.Count; i++)
        {
            if (xl.ContainsKey(mc.goods_materials[i].goodsindex))
                xl[mc.goods_materials[i].goodsindex] += mc.goods_materials[i].goodsnum;
            else
                xl.Add(mc.goods_materials[i].goodsindex, mc.goods_materials[i].goodsnum);

            // The item being upgraded is itself one of its materials, so one unit is subtracted
            // once. Clearing addMe stops later entries of the same index from being reduced again.
            if (addMe && mc.goods_materials[i].goodsindex == GoodsIndex)
            {
                xl[mc.goods_materials[i].goodsindex] -= 1;
                addMe = false;
            }
        }
        // Stops at the first material the player is short of.
        foreach (var k in xl.Keys)
        {
            if (xl[k] > UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(k))
            {
                ret = false;
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// Builds the compose tables: UI type names, recipes by list id, the main type list and its sub
    /// types, target goods grouped by display slot, and reverse maps from target and raw material
    /// back to the list id.
    /// </summary>
    void OnLoadCompose(UnityEngine.Object asset)
    {
        XMLCompose xmlC = asset as XMLCompose;
        for (int i = 0; i < xmlC.mc_uis.Count; i++)
        {
            // Later entries with the same Type overwrite earlier ones.
            composeUI[xmlC.mc_uis[i].Type] = xmlC.mc_uis[i].Language;
        }
        int id = 0; int GoodsIndex = 0;
        for (int i = 0; i < xmlC.composes.Count; i++)
        {
            id = xmlC.composes[i].listid;
            // A duplicate list id keeps the first recipe, and the later one is skipped entirely.
            if (composes.ContainsKey(id))
            {
                if (LOG.LogError)
                {
                    Debug.LogError("合成列表重复：" + id);
                }
                continue;
            }

            int mid = xmlC.composes[i].UIType;
            int sid = xmlC.composes[i].UISubType;
            // Packs the main type above the low 8 bits and the sub type into them. For example,
            // mid 3 and sid 5 give 3<<8|5 = 773. A sub type must fit in 8 bits for keys to stay
            // distinct.
            int tid = (mid << 8) | sid;
            // A recipe with either type at 0 has no display slot and is skipped before anything is
            // registered.
            if (mid == 0 || sid == 0)
            {
                if (LOG.LogError)
                {
                    Debug.LogError("合成列表显示位置错误：" + id);
                }
                continue;
            }

            // ui_type_list gets each main type once, in the order the types first appear.
            if (!ui_sub_type_list.ContainsKey(mid))
            {
                ui_sub_type_list[mid] = new List<int>();
                ui_type_list.Add(mid);
            }
            if (!ui_sub_type_list[mid].Contains(sid))
            {
                ui_sub_type_list[mid].Add(sid);
            }

            if (!type_goods_list.ContainsKey(tid))
            {
                type_goods_list[tid] = new List<int>();
            }
            // The target is added for every accepted recipe, even when the same target was already
            // listed by another recipe.
            type_goods_list[tid].Add(xmlC.composes[i].targetgoodsindex);

            // When several recipes produce the same target, the first recipe is the one the target
            // maps to.
            if (!hc_target_id.ContainsKey(xmlC.composes[i].targetgoodsindex))
            {
                hc_target_id[xmlC.composes[i].targetgoodsindex] = id;
            }
            else if (LOG.LogError)
            {
                Debug.LogError("合成目标重复：" + xmlC.composes[i].targetgoodsindex + " ->" + id);
            }

            composes[id] = xmlC.composes[i];

            // Only materials flagged rawMaterial == 1 go into the reverse raw map, and the first
            // recipe to claim a material keeps it.
            for (int j = 0; j < composes[id].goods_materials.Count; j++)
            {
                if (composes[id].goods_materials[j].rawMaterial == 1)
                {
                    GoodsIndex = composes[id].goods_materials[j].goodsindex;
                    if (!hc_rawid_id.ContainsKey(GoodsIndex))
                    {
                        hc_rawid_id[GoodsIndex] = id;
                    }
                }
            }
        }
        xmlC = null;
    }
    #endregion



    #region 仓储
    //通过服务器发送来更新OtherSell
    public void UpDateOsPriceInfo(uint index, byte type, float price)
    {
        // A single shared record is overwritten, so only the latest server update is kept.
        OsPriceInfo.nGoodeIndex = index;
        OsPriceInfo.ucUnitPirceType = type;
        OsPriceInfo.fUnitPrice = price;
    }


    /// <summary>
    /// The getters below read grci, rpi, proList and grqi from this object after the call to
    /// Dispose.
    /// </summary>
    void OnGoodRecastRead(UnityEngine.Object text)
    {
        goodRecastinfo = text as GoodSpolish;
        goodRecastinfo.Dispose();
    }

    public GoodRecastCostInfo GetRecastCostInfo()
    {
        return goodRecastinfo.grci;
    }

    public List<RecastPosInfo> GetRecastPosInfoList()
    {
        return goodRecastinfo.rpi;
    }

    public int GetRecastPosOpenLv(int pos)
    {
        // Returns the opening level of the first matching slot. An unconfigured slot returns 9999,
        // which works as a level no player reaches.
        for (int i = 0; i < goodRecastinfo.rpi.Count; i++)
        {
            if (goodRecastinfo.rpi[i].Pos == pos)
                return goodRecastinfo.rpi[i].OpenLv;
        }
        return 9999;
    }

    public RecastProperty GetRecastPropertyInfo(int proIndex)
    {
        // Returns the first property whose Type matches, or null when none does.
        for (int i = 0; i < goodRecastinfo.proList.Count; i++)
        {
            if (goodRecastinfo.proList[i].Type == proIndex)
                return goodRecastinfo.proList[i];
        }

        return null;
    }

    public int GetRecastQuality(int Value)
    {
        // Bands are inclusive on both ends and the first band that matches wins. Example: bands
        // 0–50 give quality 1 and 51–100 give quality 2. A value of 60 gives 2, and a value of 150
        // falls through to the default of 1.
        for (int i = 0; i < goodRecastinfo.grqi.Count; i++)
        {
            if (Value >= goodRecastinfo.grqi[i].MinRatio && Value <= goodRecastinfo.grqi[i].MaxRatio)
                return goodRecastinfo.grqi[i].Quality;
        }
        return 1;
    }

    #endregion

    #region Building TableUpdate

    private void OnLoadBuildingXml(UnityEngine.Object text)
    {
        BuildC = text as BuildingConfig;       
    }

    /// <summary>
    /// 通过建筑ID获取建筑的基础信息
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public BuildingBase GetBuildingBase(int index)
    {
        // Linear scan that returns the first entry with a matching index. The error is logged only
        // when LOG.Log is set.
        for (int i = 0; i < BuildC.BuildBase.Count; i++)
        {
            if (BuildC.BuildBase[i].Index == index)
            {
                return BuildC.BuildBase[i];
            }
        }

        if (LOG.Log)
            Debug.LogError("Not Find This Build Index : " + index);
        
        return null;
    }

    /// <summary>
    /// 通过建筑模型名称查找建筑ID
    /// </summary>
    /// <param name="orcName"></param>
    /// <returns></returns>
    public BuildingBase GetBuildingBase(string orcName)
    {
        // Matches on orcName exactly and returns the first hit, or null with a log entry.
        for (int i = 0; i < BuildC.BuildBase.Count; i++)
        {
            if (BuildC.BuildBase[i].orcName == orcName)
            {
                return BuildC.BuildBase[i];
            }
        }

        if (LOG.Log)
            Debug.LogError("Not Find This Build By Name : " + orcName);        

        return null;        
    }

    /// <summary>
    /// 通过建筑ID和建筑等级查找建筑信息
    /// </summary>
    /// <param name="index"></param>
    /// <param name="Lv"></param>
    /// <returns></returns>
    public BuildingBaseLv GetBuildingBaseLv(int index, int Lv)
    {
        // Returns null when the building is not found; otherwise level lookup is left to
        // BuildingBase.GetLevel.
        BuildingBase ret = GetBuildingBase(index);
        if (ret != null)
            return ret.GetLevel(Lv);
        return null;
    }

    /// <summary>
    /// 通过建筑名字和建筑等级查找建筑信息
    /// </summary>
    /// <param name="orcName"></param>
    /// <param name="Lv"></param>
    /// <returns></returns>
    public BuildingBaseLv GetBuildingBaseLv(string orcName, int Lv)
    {
        BuildingBase ret = GetBuildingBase(orcName);
        if (ret != null)
            return ret.GetLevel(Lv);
        return null;
    }


    #endregion

    #region vitality


    #region PlayerVitalityInfoUpdae
    /// <summary>
    /// 每次重新登录都会尝试获取玩家的 每日目标数据 服务器不会主动发送，本地需要更新
    /// </summary>
    /// <param name="data"></param>
    public void SetVitalityData(byte[] data)
    {
        // Both collections are cleared first, so the blob fully replaces the previous daily state.
        CurVitalityInfo.Clear();
        CurVitalityStage.Clear();

        BinarySerializer bs = new BinarySerializer(data, 0);
        // Layout: a count, then that many (scriptidx, curval, state) int triples; a second count,
        // then (stage pos, state) pairs; then one int for the total vitality.
        int len = bs.ReadInt();

        for (int i = 0; i < len; i++)
        {
            MyDayActiveInfo mdai = new MyDayActiveInfo();
            mdai.scriptidx = bs.ReadInt();
            mdai.curval = bs.ReadInt();
            mdai.state = bs.ReadInt();
            CurVitalityInfo.Add(mdai);
        }

        len = bs.ReadInt();
        for (int i = 0; i < len; i++)
        {
            int pos = bs.ReadInt();
            // If the same stage position appears twice, the later value wins.
            CurVitalityStage[pos] = bs.ReadInt();
        }


        CurGameVitality = bs.ReadInt();
    }

    /// <summary>
    /// 获取活跃度领取状态
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int GetVitalityStageState(int index)
    {
        // Returns -1 when the server sent no record for this stage.
        if (CurVitalityStage.ContainsKey(index))
            return CurVitalityStage[index];

        return -1;
    }

    /// <summary>
    /// 更新每日活跃度进度
    /// </summary>
    /// <param name="vitalityID"></param>
    /// <param name="num"></param>
    public void UpdateVitalityDo(int vitalityID, int num)
    {
        // Sets progress on the first entry with this id. If there is none, it appends a new entry
        // with state 0 so later lookups find it.
        for (int i = 0; i < CurVitalityInfo.Count; i++)
        {
            if (CurVitalityInfo[i].scriptidx == vitalityID)
            {
                CurVitalityInfo[i].curval = num;
                return;
            }
        }

        MyDayActiveInfo myActiveInfo = new MyDayActiveInfo();
        myActiveInfo.scriptidx = vitalityID;
        myActiveInfo.state = 0;
        myActiveInfo.curval = num;
        CurVitalityInfo.Add(myActiveInfo);        
    }

    public void UpdateVitality(int vitalityID, int state, int CurDoN)
    {
        // For an existing entry only the state changes, and CurDoN is ignored.
        for (int i = 0; i < CurVitalityInfo.Count; i++)
        {
            if (CurVitalityInfo[i].scriptidx == vitalityID)
            {
                CurVitalityInfo[i].state = state;
                return;
            }
        }

        MyDayActiveInfo mydActiveInfo = new MyDayActiveInfo();
        mydActiveInfo.scriptidx = vitalityID;
        // When creating an entry, CurDoN of -1 means no progress was given, so curval is set to 0.
        if (CurDoN != -1)
        {
            mydActiveInfo.curval = CurDoN;
        }
        mydActiveInfo.state = state;
        if (CurDoN == -1)
            mydActiveInfo.curval = 0;
        CurVitalityInfo.Add(mydActiveInfo);
    }

    /// <summary>
    /// 清空玩家每日活跃度数据
    /// </summary>
    public void ResetVitality()
    {
        // Entries are kept but zeroed, while stage records and the total are cleared.
        CurGameVitality = 0;
        CurVitalityStage.Clear();

        for (int i = 0; i < CurVitalityInfo.Count; i++)
        {
            CurVitalityInfo[i].curval = 0;
            CurVitalityInfo[i].state = 0;
        }
    }

    #endregion
    /// <summary>
    /// 获取活跃度条目
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public MyDayActiveInfo GetMyDayActiveInfo(int index)
    {
        // A missing id returns a fresh default object that is not stored, so changes made to it
        // are lost.
        for (int i = 0; i < CurVitalityInfo.Count; i++)
        {
            if (CurVitalityInfo[i].scriptidx == index)
                return CurVitalityInfo[i];
        }

        MyDayActiveInfo maInfo = new MyDayActiveInfo();
        maInfo.scriptidx = index;
        maInfo.curval = 0;
        maInfo.state = 0;

        return maInfo;        
    }

    void OnVatalityRead(UnityEngine.Object text)
    {
        // Replaces the task list, the stage list and the maximum goal from one config asset.
        XmlVitalityConfig vitalitys = text as XmlVitalityConfig;

        vitalityConfig = vitalitys.vitalitys;

        vitalityStage = vitalitys.vstage.stages;
        CurGameMaxVitality = vitalitys.vstage.MaxGoal;
    }

    /// <summary>
    /// 获取活跃度名称
    /// </summary>
    /// <param name="scrindex"></param>
    /// <returns></returns>
    public string GetDayVitalityName(int scrindex)
    {
        // Returns the localized name of the first task whose ScriptEnum matches, or an empty
        // string.
        for (int i = 0; i < vitalityConfig.Count; i++)
        {
            if (vitalityConfig[i].ScriptEnum == scrindex)
            {
                return GetString(vitalityConfig[i].StringID);                
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 活跃度日常是否只能完成一次
    /// </summary>
    /// <param name="scrindex"></param>
    /// <returns></returns>
    public bool GetDayVitalityIsOneGet(int scrindex)
    {
        for (int i = 0; i < vitalityConfig.Count; i++)
        {
            if (vitalityConfig[i].ScriptEnum == scrindex)
            {
                // Only IsOneGet == 1 counts as once-only, and an unknown task counts as
                // repeatable.
                return vitalityConfig[i].IsOneGet == 1 ? true : false;
            }
        }
        return false;
    }
    #endregion

    #region 强化特效加持

    public static void UpdateEffectEquipInfo(int goodIndex, int star_lv, int suit_lv, bool isWeapon, ref EffectEquipInfo eei)
    {
        // Nothing is changed when the goods data is not found. Otherwise the star effect and then
        // the suit effect are applied from effect_equip.
        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(goodIndex);
        if (gd != null)
        {
            bool clear = true;
            // Picks the first level zone of the item's star effect entry that contains star_lv.
            int effect_lv = gd.nEffectStar;
            if (effect_equip.ContainsKey(effect_lv))
            {
                for (int k = 0; k < effect_equip[effect_lv].Levels.Count; k++)
                {
                    if (effect_equip[effect_lv].Levels[k].InLevelZone(star_lv))
                    {
                        eei.UpdateEffectStar(effect_equip[effect_lv].Levels[k], isWeapon);
                        clear = false;
                        break;
                    }
                }
            }
            // With no matching zone or no effect entry, the rim is cleared, and for weapons the
            // added effect is cleared too.
            if (clear == true)
            {
                eei.ClearRim();
                if (isWeapon)
                    eei.ClearAddEffect();
            }

            // The suit pass repeats the same lookup with nEffectSuit and suit_lv, clearing only
            // the light on a miss.
            effect_lv = gd.nEffectSuit;
            clear = true;
            if (effect_equip.ContainsKey(effect_lv))
            {
                for (int k = 0; k < effect_equip[effect_lv].Levels.Count; k++)
                { if (effect_equip[effect_lv].Levels[k].InLevelZone(suit_lv))
                    {
                        eei.UpdateEffectSuit(effect_equip[effect_lv].Levels[k]);
                        clear = false;
                        break;
                    }
                }
            }
            if (clear == true)
                eei.ClearLight();
        }
    }

    // 获取颜色光效Info
    public _EffectColorInfo GetColorEffect(int effectid)
    {
        // Returns null for an id that was not loaded.
        if (effect_equip.ContainsKey(effectid))
            return effect_equip[effectid];
        
        return null;
    }

    // 获取宠物特效
    public _EffectColorInfo GetPetColorEffect(int petQuality)
    {
        // Pet effects use the same table with keys offset by 100. For example, quality 3 reads id
        // 103.
        if (effect_equip.ContainsKey(100 + petQuality))
            return effect_equip[100 + petQuality];
        return null;
    }
    
    void OnLoadEquipEffect(UnityEngine.Object text)
    {
        XMLEquipEffect eff = text as XMLEquipEffect;

        // Duplicate effect ids keep the first definition.
        for (int i = 0; i < eff.effect_qianghua.Count; i++)
        {
            int id = eff.effect_qianghua[i].ID;
            if (effect_equip.ContainsKey(id))
            {
                if (LOG.LogError)
                {
                    Debug.LogError("装备强化特效重复：" + id);
                }
                continue;
            }
            effect_equip[id] = eff.effect_qianghua[i];
        }

        for (int i = 0; i < eff.imageList.Count; i++)
        {
            // A null placeholder marks the texture as requested, so each name is loaded once. The
            // entry stays null until LoadedTexture fills it.
            if (!effectEquipTexture.ContainsKey(eff.imageList[i].Str))
            {
                effectEquipTexture[eff.imageList[i].Str] = null;

                // The texture name is passed as the callback's user object, so the callback knows
                // which key to fill.
                StartCoroutine(AssetBundleManager.loader.LoadTexture(eff.imageList[i].Str, new LoadedCommonHander(LoadedTexture), eff.imageList[i].Str));
            }
        }
    }

    void LoadedTexture(AssetBundleLoadAssetOperation request, object obj)
    {
        // The key comes back from the user object handed to the loader.
        effectEquipTexture[obj.ToString()] = request.GetAsset<Texture>();
        request = null;
    }
    #endregion

    #region 经验计算

    /// <summary>
    /// 获取到达指定等级的经验(人物等级要加1)
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public int GetExpCoefficient(int level)
    {
        // The table is read at level + 1. For example, level 10 reads RoleExp[11], and a missing
        // entry returns 0.
        level = (level + 1);

        if (RoleExp.ContainsKey(level))
        { 
            return RoleExp[level];
        }
        return 0;      
    }
    #endregion

    #region 充卡
    public void Present(uint accid, int price, string productId)
    {
    }
    #endregion

    #region 月卡
    /// <summary>
    /// 剩余天数
    /// </summary>
    /// <returns></returns>
    public int MonthCardDay()
    {
        // The stored value is treated as an end time in server seconds, and the current server
        // time is subtracted.
        long left = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("month_card_day");
        left = left - Global.ServerTimeForSecond;
        // Remaining seconds are rounded up to whole days. For example, 90000 s gives 90000/86400 ≈
        // 1.04, which rounds up to 2. A past or current end gives 0.
        if (left > 0)
            return Mathf.CeilToInt(1f * left / 3600 / 24);

        return 0;
    }
    #endregion

    #region 仓库
    //将仓库信息反序列化
    public void DeserializeStorage(byte[] data)
    {
        // Layout: the capacity, a goods count, then for each goods its position followed by the
        // base info read by SetBaseInfo.
        BinarySerializer bs = new BinarySerializer(data, 0);
        MaxStorageNum = bs.ReadInt();
        // The list is cleared after the capacity is read, so the blob replaces the old contents.
        DepotGoods.Clear();

        int numGoods = bs.ReadInt();
        for (int i = 0; i < numGoods; i++)
        {
            Goods obj = new Goods();
            obj.PackegPos = bs.ReadInt();
            obj.SetBaseInfo(bs);

            // Goods with an ID already present are dropped. The list is sorted by position only
            // after everything is added.
            AddStorageGoods(obj);
            obj = null;
        }
        SortStorage();
        bs = null;
    }

    public void DeserializeTemStorage(byte[] data)
    {
        BinarySerializer bs = new BinarySerializer(data, 0);
        // Same layout and handling as the main storage, applied to the temporary storage list.
        MaxTemStorageNum = bs.ReadInt();

        templeStorageGoods.Clear();
        int numGoods = bs.ReadInt();
        for (int i = 0; i < numGoods; i++)
        {
            Goods obj = new Goods();
            obj.PackegPos = bs.ReadInt();
            obj.SetBaseInfo(bs);

            AddTemStorageGoods(obj);
            obj = null;
        }

        SortTemStorage();
        bs = null;
    }

    public bool StorageIsFull()
    {
        // Only an exact match between count and capacity counts as full.
        if (DepotGoods.Count == MaxStorageNum)
            return true;

        return false;
    }

    public Goods GetSGoods(uint goodsid)
    {
        // Linear search by ID that returns null when not found.
        for (int i = 0; i < DepotGoods.Count; i++)
        {
            if (DepotGoods[i].ID == goodsid)
            {
                return DepotGoods[i];
            }
        }

        return null;
    }

    public Goods GetTempleGoods(uint goodsid)
    {
        for (int i = 0; i < templeStorageGoods.Count; i++)
        {
            if (templeStorageGoods[i].ID == goodsid)
                return templeStorageGoods[i];
        }

        return null;
    }

    public void AddStorageGoods(Goods goods)
    {
        // The first goods with a given ID is kept, and a later duplicate is only logged.
        if (GetSGoods(goods.ID) == null)
        {
            DepotGoods.Add(goods);
        }
        else if (LOG.LogError)
        {
            Debug.LogError("该物品已经存在,ID重复或者错误 " + goods.ID + "   " + goods.OrgName);
        }

    }

    public void AddStorageGoods(Goods goods, bool bDes)
    {
        if (GetSGoods(goods.ID) == null)
        {
            DepotGoods.Add(goods);
        }
        else if (LOG.LogError)
        {
            Debug.LogError("该物品已经存在,ID重复或者错误 " + goods.ID + "   " + goods.OrgName);
        }
    }
    public void AddTemStorageGoods(Goods goods)
    {
        if (GetTempleGoods(goods.ID) == null)
        {
            templeStorageGoods.Add(goods);
        }
        else if (LOG.LogError)
        {
            Debug.LogError("该物品已经存在,ID重复或者错误 " + goods.ID + "   " + goods.OrgName);
        }
    }

    public void DeleteStorageGoods(uint goodsid)
    {
        // Removes only the first entry with this ID and does nothing if none matches.
        for (int i = 0; i < DepotGoods.Count; i++)
        {
            if (DepotGoods[i].ID == goodsid)
            {
                DepotGoods.RemoveAt(i);
                break;
            }
        }
    }

    public void DeleteTempleGoods(uint goodsid)
    {
        for (int i = 0; i < templeStorageGoods.Count; i++)
        {
            if (templeStorageGoods[i].ID == goodsid)
            {
                templeStorageGoods.RemoveAt(i);
                break;
            }
        }
    }


	/// <summary>
	/// 改变仓库中物品的数量
	/// </summary>
	/// <param name="goodsid">Goodsid.</param>
	/// <param name="num">Number.</param>
	public void ChangeSGoodsNum(uint goodsid, int num)
    {
        // Sets the amount directly, and an entry at 0 stays in the list.
        for (int i = 0; i < DepotGoods.Count; i++)
        {
            if (DepotGoods[i].ID == goodsid)
            {
                DepotGoods[i].Amount = num;
                break;
            }
        }
    }
    public void ChangeGoodsPos(uint goodsid, int pos)
    {
        // The list is not re-sorted, so SortStorage must run again to keep it ordered by position.
        for (int i = 0; i < DepotGoods.Count; i++)
        {
            if (DepotGoods[i].ID == goodsid)
            {
                DepotGoods[i].PackegPos = pos;
                break;
            }
        }
    }

    public void ChangeTemGoodsPos(uint goodsid, int pos)
    {
        for (int i = 0; i < templeStorageGoods.Count; i++)
        {
            // As with the main storage, the temporary list is not re-sorted after a position
            // change.
            if (templeStorageGoods[i].ID == goodsid)
            {
                templeStorageGoods[i].PackegPos = pos;
                break;
            }
        }
    }

    public void ChangeTemGoodsCount(uint goodsid, int num)
    {
        for (int i = 0; i < templeStorageGoods.Count; i++)
        {
            if (templeStorageGoods[i].ID == goodsid)
            {
                templeStorageGoods[i].Amount = num;
                break;
            }
        }
    }

    public void SortStorage()
    {
        DepotGoods.Sort(ComperStoragePos);
    }

    public void SortTemStorage()
    {
        templeStorageGoods.Sort(ComperStoragePos);
    }

    /// <summary>
    /// Orders goods by ascending bag position.
    /// </summary>
    int ComperStoragePos(Goods a, Goods b)
    {
        return a.PackegPos.CompareTo(b.PackegPos);
    }

    #endregion
    #region 小地图怪物足迹
    /// <summary>
    /// 获取当前地图的怪物足迹(神庙加载用)
    /// </summary>
    /// <param name="mapId"></param>
    /// <returns></returns>
    public List<MonsterDistribute> GetMapMonsterInfo(int mapId)
    {
        // With no main player the script and quest checks below cannot run, so an empty list is
        // returned.
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer == null)
        {
            return new List<MonsterDistribute>();
        }
        List<MonsterDistribute> list = new List<MonsterDistribute>();
        if (MonsterDistributeInfo.ContainsKey(mapId))
        {
            for (int i = 0; i < MonsterDistributeInfo[mapId].Count; i++)
            {

                // Footprints whose monster definition is not found are dropped.
                MonsterBase ret = GetMonster(MonsterDistributeInfo[mapId][i].orgname);
                if (ret != null)
                {
                    //先判定是否按脚本变量或任务状态显示，满足条件的才加入足迹
                    if (ret.checkShowByVar.@checkvar != null && !string.IsNullOrEmpty(ret.checkShowByVar.checkvar.Name) ||
                        (ret.checkShowByVar.questvar != null && ret.checkShowByVar.questvar.groupid != 0 && ret.checkShowByVar.questvar.questid != 0))
                    {
                        // A quest condition with non-zero group and quest ids takes precedence
                        // over a script variable. The footprint is shown only when the quest state
                        // equals the configured value.
                        if (ret.checkShowByVar.questvar != null && ret.checkShowByVar.questvar.groupid != 0 && ret.checkShowByVar.questvar.questid != 0)
                        {
                            if ((int)UnitySingleton<QuestManager>.Instance.GetQuestState(ret.checkShowByVar.questvar.questid, ret.checkShowByVar.questvar.groupid) == ret.checkShowByVar.questvar.var)
                            {
                                list.Add(MonsterDistributeInfo[mapId][i]);
                            }
                        }
                        else
                        {
                            string value = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetScriptDataValue(ret.checkShowByVar.checkvar.Name);

                            // A script variable matches when its value equals the configured one.
                            // An unset variable counts as "0".
                            if (!string.IsNullOrEmpty(value) && value.Equals(ret.checkShowByVar.checkvar._Value) ||
                                string.IsNullOrEmpty(value) && ret.checkShowByVar.checkvar._Value == "0")
                            {
                                list.Add(MonsterDistributeInfo[mapId][i]);
                            }
                        }
                    }
                    else
                    {                        
                        // Monsters with no display condition are always included.
                        list.Add(MonsterDistributeInfo[mapId][i]);
                    }

                } 
            }
        }
        else if (LOG.LogError)
        {
            Debug.LogError("Not found this map ID:" + mapId);
        }

        return list;
    }

    int ComperFountion(MonsterDistribute a, MonsterDistribute b)
    {
        return string.Compare(a.IconName, b.IconName) != 1 ? 1 : -1;
    }

    #endregion

    #region 名称解析

    public string GetOldName(int id)
    {
        // Extracts the text between the first two @ markers. For example, "Kill @Wolf@ now" gives
        // "Wolf". Missing markers, a lone trailing @, or a result containing "_" all give an empty
        // string.
        if (LanguageData.ContainsKey(id))
        {
            string ret = LanguageData[id];
            if (ret.IndexOf("@") != -1)
            {
                //先找到第一个@
                int index1 = ret.IndexOf("@");
                if (index1 == ret.Length - 1)
                {
                    if (LOG.LogError)
                        Debug.LogError("@ 匹配错误");
                    return string.Empty;

                }
                else
                {
                    int index2 = ret.IndexOf("@", index1 + 1);
                    if (index2 == -1)
                    {
                        if (LOG.LogError)
                            Debug.LogError("任务目标原始名获取错误 " + id);
                        return string.Empty;
                    }
                    else
                    {
                        // The substring keeps both @ characters, and the Replace then strips them.
                        ret = ret.Substring(index1, index2 - index1 + 1);
                        ret = ret.Replace("@", string.Empty);
                        if (ret.IndexOf("_") != -1)
                        {
                            return string.Empty;
                        }
                        return ret;
                    }
                }
            }
            else
            {
                return string.Empty;
            }
        }
        else if (LOG.LogError)
        {
            Debug.LogError("Not find this id string " + id);
        }

        return string.Empty;
    }

    /// <summary>
    /// Reads text after the first @ as NAME@type@index. For example, "x@INTERFACE_TYPE_Y@2@5" gives
    /// parts [INTERFACE_TYPE_Y, 2, 5], so dType is 2 and dIndex is 5. The out values stay -1 unless
    /// there are exactly three parts and they parse as ints.
    /// </summary>
    public INTERFACE_TYPE GetQuestUI(int id, out int dType, out int dIndex)
    {
        dType = -1;
        dIndex = -1;

        if (LanguageData.ContainsKey(id))
        {
            string ret = LanguageData[id];
            if (ret.IndexOf("@") != -1)
            {
                int index1 = ret.IndexOf("@");

                ret = ret.Substring(index1 + 1);

                string[] retArr = ret.Split('@');

                if (retArr.Length == 3)
                {
                    if (!int.TryParse(retArr[1], out dType))
                        dType = -1;
                    if (!int.TryParse(retArr[2], out dIndex))
                        dIndex = -1;
                }
                // Enum.Parse throws an ArgumentException if the name starts with INTERFACE_TYPE
                // but is not a member of the enum.
                if (retArr[0].StartsWith("INTERFACE_TYPE"))
                {
                    return (INTERFACE_TYPE)(Enum.Parse(typeof(INTERFACE_TYPE), retArr[0]));
                }
            }
            else if (LOG.LogError)
            {
                Debug.LogError("任务目标原始名获取错误 " + id);
            }
        }
        else if (LOG.LogError)
        {
            Debug.LogError("Not find this id string " + id);
        }

        // Returned for a missing id, text with no @ marker, or a first part that is not an
        // interface name.
        return INTERFACE_TYPE.INTERFACE_TYPE_UNKNOWN;
    }
    #endregion

    #region 获取属性关系名称
    public string GetEleTypeName(int value)
    {
        // Maps each element type to a localized string id, and any other value gives an empty
        // string.
        switch ((EElementType)value)
        {
            case EElementType.ELEMENT_COLD:
                return GetString(160467);
            case EElementType.ELEMENT_FIRE:
                return GetString(160465);
            case EElementType.ELEMENT_WIND:
                return GetString(160464);
            case EElementType.ELEMENT_THUNDER:
                return GetString(160466);
            case EElementType.ELEMENT_LIGHTNING:
                return GetString(160468);
            case EElementType.ELEMENT_DARK:
                return GetString(160469);
            default:
                return string.Empty;
        }
    }

    public string GetEleAckTypeName(int value)
    {
        // Same element mapping as above, but it reads the attack-name string ids.
        switch ((EElementType)value)
        {
            case EElementType.ELEMENT_COLD:
                return GetString(160474);
            case EElementType.ELEMENT_FIRE:
                return GetString(160472);
            case EElementType.ELEMENT_WIND:
                return GetString(160471);
            case EElementType.ELEMENT_THUNDER:
                return GetString(160473);
            case EElementType.ELEMENT_LIGHTNING:
                return GetString(160475);
            case EElementType.ELEMENT_DARK:
                return GetString(160476);
            default:
                return string.Empty;
        }
    }
    #endregion
}

/// <summary>
/// 延时光效节点
/// </summary>
public class DelayEffectList
{
    public int index;
    public float delayTime;
}
