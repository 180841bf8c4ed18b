using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Linq;
using UnityEngine;
using Module.Log;
#pragma warning disable 429


public partial class Player : Role
{
	public List<uint> GetAutoSellGoodsID()
	{
		List<uint> goodsList = new List<uint>();
		for (int i = 0; i < PackegGoods.Count; i++)
		{
			if (PackegGoods[i].CanAuotoSell)
			{
				goodsList.Add(PackegGoods[i].ID);
			}
		}
		return goodsList;
	}
	//根据物品ID查询物品
	public Goods GetPlayerGoods(int goodsid)
	{
		int _pos;
		return GetPlayerGoods(goodsid, out _pos);
	}
	//根据物品ID查询物品
	public Goods GetPlayerGoods(int goodsid, out int pos)
	{
		pos = 0;
		Goods _goods = null;
		//查看包裹物品需要使用该参数
		_goods = GetGoods((uint)goodsid);
		if (_goods != null)
		{
			// 0 means not found, 1 means in a bag, 2 means worn.
			pos = 1; //0-没有找到;1-在玩家包裹里;2-在玩家身上装备
			return _goods;
		}

		// Worn slots are scanned from EPOS_WEAPON up to, but not including, slot value 13.
		for (EQUIP_POS _ePos = EQUIP_POS.EPOS_WEAPON; (int)_ePos < 13; _ePos++)
		{
			Goods _goodEqp = GetEquipment(_ePos);
			if (_goodEqp != null && _goodEqp.ID == goodsid)
			{
				pos = 2;
				return _goodEqp;
			}
		}

		return null;
	}

	public bool PackegIsFull(PackageTYPE type)
	{
		switch (type)
		{
			case PackageTYPE.P_Normal:
				// Counts as full only when the count equals the capacity exactly.
				return PackegGoods.Count == MaxPackegItem_N;
			case PackageTYPE.P_Equip:
				return PackageEquip.Count == MaxPackegItem_E;
			case PackageTYPE.P_Quest:
				return PackageQuest.Count == MaxPackegItem_Q;
			default:
				break;
		}
		return false;
	}
	//包裹空余格子小于5后,检查是否可以出售物品
	public bool PackegNeedAutoSell()
	{
		if (!LocalSetting.SysSetting.AutoSellGood)
		{
			return false;
		}
		// With 40 slots and 36 items, 4 are free, which is under 5, so selling is needed when the
		// setting is on.
		return (MaxPackegItem_N - PackegGoods.Count) < 5 ? true : false;
	}

	public int GetMaxPackageNum(PackageTYPE type)
	{
		switch (type)
		{
			case PackageTYPE.P_Normal:
				return (UnitySingleton<PlayerManager>.Instance.MainPlayer).MaxPackegItem_N;
			case PackageTYPE.P_Equip:
				return (UnitySingleton<PlayerManager>.Instance.MainPlayer).MaxPackegItem_E;
			case PackageTYPE.P_Quest:
				return (UnitySingleton<PlayerManager>.Instance.MainPlayer).MaxPackegItem_Q;
			case PackageTYPE.P_Depot:
				return UnitySingleton<DataManager>.Instance.MaxStorageNum;
			default:
				break;
		}
		return 0;
	}

	//添加物品到玩家容器背包里
	public void AddPackegGoods(Goods obj, PackageTYPE pType)
	{
		//查找该物品
		int pos = GetGoodsPos(obj.ID, pType);
		switch (pType)
		{
			case PackageTYPE.P_Quest:
				{
					if (pos != -1)
					{
						// When the ID is already present, only its amount is copied over and the
						// passed object is not stored.
						PackageQuest[pos].Amount = obj.Amount;
					}
					else
					{
						PackageQuest.Add(obj);
					}
					break;
				}
			case PackageTYPE.P_Normal:
				{
					if (pos != -1)
					{
						PackegGoods[pos].Amount = obj.Amount;
					}
					else
					{
						PackegGoods.Add(obj);
					}
					break;
				}
			case PackageTYPE.P_Equip:
				{
					if (pos != -1)
					{
						PackageEquip[pos].Amount = obj.Amount;
					}
					else
					{
						PackageEquip.Add(obj);
					}
					break;
				}
		}
		UI_Package.bRefreshCurShow = true;
		UIBottomRight.bUpdatePackageState = true;

		//包裹空余格子小于5后进行处理
		TryAutoSellAndEat();

		// The warning fires after every add while the bag is full, not only on the transition.
		if (PackegIsFull(PackageTYPE.P_Normal))
		{
			UnitySingleton<DataManager>.Instance.ShowPlayerPackageFull(true);
		}
	}
	//复活玩家
	public void Relive(ulong hp, uint mp)
	{
		ChangeHp(hp);
		ChangeMp(mp);
		SetIsAlive(true);
		UnitySingleton<EffectManager>.Instance.PlaySimpleOnRole(2000, this, 3, 10);
		PlayDefault(true);
		if (isMain)
		{
			UnitySingleton<SoundManager>.Instance.PlaySoundForce(2023, false);
		}
	}

	public void ChangeGoodsPos(uint goodsid, int pos, PLAYER_EXTEND_ID pei)
	{
		if (pei == PLAYER_EXTEND_ID.PEI_PACKET)
		{
			for (int i = 0; i < PackegGoods.Count; i++)
			{
				if (PackegGoods[i].ID == goodsid)
				{
					PackegGoods[i].PackegPos = pos;
					break;
				}
			}
		}
		else if (pei == PLAYER_EXTEND_ID.PEI_EQUIPPACKET)
		{
			for (int i = 0; i < PackageEquip.Count; i++)
			{
				if (PackageEquip[i].ID == goodsid)
				{
					PackageEquip[i].PackegPos = pos;
					break;
				}
			}
		}
		UI_Package.bRefreshCurShow = true;
	}

	public void SortPackage(PLAYER_EXTEND_ID type)
	{
		if (type == PLAYER_EXTEND_ID.PEI_PACKET)
		{
			PackegGoods.Sort(ComperPackegPos);
		}
		else if (type == PLAYER_EXTEND_ID.PEI_EQUIPPACKET)
		{
			PackageEquip.Sort(ComperPackegPos);
		}
	}

	public void DeserializePackeg(byte[] data, PackageTYPE pType)
	{
		BinarySerializer serializer = new BinarySerializer(data);

		switch (pType)
		{
			case PackageTYPE.P_Equip:
				{
					MaxPackegItem_E = serializer.ReadInt();
					// The list is emptied before filling, so AddPackegGoods always appends and
					// never merges with stale entries.
					PackageEquip.Clear();
					break;
				}
			case PackageTYPE.P_Normal:
				{
					MaxPackegItem_N = serializer.ReadInt();
					PackegGoods.Clear();
					break;
				}
			case PackageTYPE.P_Quest:
				{
					MaxPackegItem_Q = serializer.ReadInt();
					PackageQuest.Clear();
					break;
				}
		}
		// The capacity is read first for the three known types. The item count follows, then for
		// each item its slot and its base info, in that order.
		int num = serializer.ReadInt();

		for (int i = 0; i < num; ++i)
		{
			Goods item = new Goods();
			item.PackegPos = serializer.ReadInt();
			item.SetBaseInfo(serializer);
			// Each item goes through AddPackegGoods, so UI refresh flags, the auto-sell check and
			// the full-bag warning run once per item.
			AddPackegGoods(item, pType);
			item = null;
		}

		serializer = null;

		// Sorted by slot afterwards, since the stream order need not match slot order.
		switch (pType)
		{
			case PackageTYPE.P_Equip:
				PackageEquip.Sort(ComperPackegPos);
				break;
			case PackageTYPE.P_Normal:
				PackegGoods.Sort(ComperPackegPos);
				break;
			case PackageTYPE.P_Quest:
				PackageQuest.Sort(ComperPackegPos);
				break;
		}
	}

	int ComperPackegPos(Goods a, Goods b)
	{
		return a.PackegPos.CompareTo(b.PackegPos);
	}

	public void UseGoods(Goods goods, int num, bool btips)
	{
		if (LimitState.GetUseitemLimit())
		{
			if (btips)
			{
				UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(100124));
			}
			return;
		}

		if (GetGoodsCD(goods) > 0)
		{
			return;
		}

		MSGC2S_USEGOOD msgUseGoods = new MSGC2S_USEGOOD();
		// The slot is sent as a single byte, so only slot values from 0 to 255 arrive unchanged.
		msgUseGoods.ucGoodPos = (byte)(goods.PackegPos);
		msgUseGoods.nGoodID = goods.ID;
		msgUseGoods.nContainerType = (int)CONTAINER_TYPE.CONTAINER_TYPE_BAG0;
		msgUseGoods.num = num;
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msgUseGoods));
	}

	/// <summary>
	/// Only the bag is searched, through GetPlayerGoods, which can also return a worn item; its
	/// PackegPos is sent as the slot.
	/// </summary>
	public void TrySpitGoods(uint gID, int num)
	{
		Goods goods = GetPlayerGoods((int)gID);
		if (goods == null)
			return;

		MSGC2S_SPLITGOOD msg = new MSGC2S_SPLITGOOD();
		msg.ucGoodPos = (byte)(goods.PackegPos);
		msg.nGoodID = goods.ID;
		msg.nContainerType = (int)CONTAINER_TYPE.CONTAINER_TYPE_BAG0;
		msg.nCount = num;
		UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
	}

	/// <summary>
	/// Returns true whenever an item with this name is in the bag, even if it is still on cooldown
	/// and nothing is sent, so callers stop looking for other items. Only the first matching stack
	/// is tried.
	/// </summary>
	bool TryUseGoods(string orgName) //尝试使用指定物品 再次调用只能使用到冷却结束
	{
		for (int i = 0; i < PackegGoods.Count; i++)
		{
			if (orgName.Equals(PackegGoods[i].OrgName))
			{
				Goods goods = PackegGoods[i];
				if (GetGoodsCD(goods) <= 0)
				{
					MSGC2S_USEGOOD msgUseGoods = new MSGC2S_USEGOOD();
					msgUseGoods.ucGoodPos = (byte)(goods.PackegPos);
					msgUseGoods.nGoodID = goods.ID;
					msgUseGoods.nContainerType = (int)CONTAINER_TYPE.CONTAINER_TYPE_BAG0;
					msgUseGoods.num = 1;
					UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msgUseGoods));
				}
				return true;
			}
		}
		return false;
	}

	public void UseGoods(int goodsindex, int num, bool btips)
	{
		Goods goods = GetGoodsbyIndex(goodsindex);
		if (goods != null)
		{
			UseGoods(goods, num, btips);
		}
	}

	//查询物品
	public Goods GetGoodsbyIndex(int goodsindex)
	{
		GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(goodsindex);
		if (gd != null)
		{
			return GetGoods(gd.GoodsName);
		}
		return null;
	}

	//删除玩家物品
	public void DeletePackegGoods(uint goodsid, PackageTYPE pType)
	{
		int pos = GetGoodsPos(goodsid, pType);

		if (pos != -1)
		{
			bool _isFull = false;
			switch (pType)
			{
				case PackageTYPE.P_Equip:
					PackageEquip.RemoveAt(pos);
					break;
				case PackageTYPE.P_Normal:
					// The full state is taken before removal, so the full warning is cleared only
					// when the bag goes from full to not full.
					_isFull = PackegIsFull(PackageTYPE.P_Normal);
					PackegGoods.RemoveAt(pos);
					if (_isFull && !PackegIsFull(PackageTYPE.P_Normal))
					{
						UnitySingleton<DataManager>.Instance.ShowPlayerPackageFull(false);
					}
					break;
				case PackageTYPE.P_Quest:
					PackageQuest.RemoveAt(pos);
					break;
			}
		}


		UI_Package.bRefreshCurShow = true;
		UIBottomRight.bUpdatePackageState = true;
	}

	public void ChangeGoodsNum(uint goodsid, int num, PackageTYPE pType)
	{
		int pos = GetGoodsPos(goodsid, pType);

		if (pos != -1)
		{
			switch (pType)
			{
				case PackageTYPE.P_Equip:
					PackageEquip[pos].Amount = num;
					break;
				case PackageTYPE.P_Normal:
					PackegGoods[pos].Amount = num;
					break;
				case PackageTYPE.P_Quest:
					PackageQuest[pos].Amount = num;
					break;
			}
		}

		UI_Package.bRefreshCurShow = true;
	}

	public int GetGoodsPos(uint goodsid, PackageTYPE pType)
	{
		switch (pType)
		{
			case PackageTYPE.P_Normal:
				for (int i = 0; i < PackegGoods.Count; i++)
				{
					if (goodsid.Equals(PackegGoods[i].ID))
					{
						return i;
					}
				}
				break;
			case PackageTYPE.P_Equip:
				for (int i = 0; i < PackageEquip.Count; i++)
				{
					if (goodsid.Equals(PackageEquip[i].ID))
					{
						return i;
					}
				}
				break;
			case PackageTYPE.P_Quest:
				for (int i = 0; i < PackageQuest.Count; i++)
				{
					if (goodsid.Equals(PackageQuest[i].ID))
					{
						return i;
					}
				}
				break;
		}
		return -1;
	}
	//查找玩家物品总共几个包裹
	public Goods GetGoods(uint goodsid)
	{
		// The equipment bag is searched first, then the quest bag, then the normal bag. The first
		// hit wins.
		int index = GetGoodsPos(goodsid, PackageTYPE.P_Equip);
		if (index != -1)
		{
			return PackageEquip[index];
		}
		index = GetGoodsPos(goodsid, PackageTYPE.P_Quest);
		if (index != -1)
		{
			return PackageQuest[index];
		}
		index = GetGoodsPos(goodsid, PackageTYPE.P_Normal);
		if (index != -1)
		{
			return PackegGoods[index];
		}
		return null;
	}

	public Goods GetGoods(string orgname)
	{
		// Here the order is normal, then quest, then equipment bag.
		for (int i = 0; i < PackegGoods.Count; i++)
		{
			if (orgname.Equals(PackegGoods[i].OrgName))
			{
				return PackegGoods[i];
			}
		}

		for (int i = 0; i < PackageQuest.Count; i++)
		{
			if (orgname.Equals(PackageQuest[i].OrgName))
			{
				return PackageQuest[i];
			}
		}
		for (int i = 0; i < PackageEquip.Count; i++)
		{
			if (orgname.Equals(PackageEquip[i].OrgName))
			{
				return PackageEquip[i];
			}
		}

		return null;
	}

	//用创建id 使用物品 如果只有id的话，所有相同物品会被同时使用
	public bool UseGoodsByCreateID(ulong createid)
	{
		for (int i = 0; i < PackegGoods.Count; i++)
		{
			if (createid.Equals(PackegGoods[i].m_CreateID))
			{
				// Uses the first bag entry with this creation ID, one at a time.
				UseGoods(PackegGoods[i], 1, false);
				return true;
			}
		}
		return false;
	}

	public int GetPetPosByIndex(int index)
	{
		for (int i = 0; i < pets.Count; i++)
		{
			if (pets[i].Index == index)
			{
				return i;
			}
		}
		return -1;
	}

	public uint GetSameGoodsNum(string orgname)
	{
		uint num = 0;
		for (int i = 0; i < PackegGoods.Count; i++)
		{
			if (orgname.Equals(PackegGoods[i].OrgName))
			{
				num += (uint)PackegGoods[i].Amount;
			}
		}
		for (int i = 0; i < PackageEquip.Count; i++)
		{
			if (orgname.Equals(PackageEquip[i].OrgName))
			{
				num += (uint)PackageEquip[i].Amount;
			}
		}
		for (int i = 0; i < PackageQuest.Count; i++)
		{
			if (orgname.Equals(PackageQuest[i].OrgName))
			{
				num += (uint)PackageQuest[i].Amount;
			}
		}
		return num;
	}

	public uint GetSameGoodsNum(int goodIndex)
	{
		string orgName = UnitySingleton<GoodsManager>.Instance.GetGoodsOrcName(goodIndex);
		// An unknown index gives an empty name and a count of 0.
		if (orgName == string.Empty)
		{
			return 0;
		}
		return GetSameGoodsNum(orgName);
	}

	/// <summary>
	/// goodsid ends up as the ID of the last match. The normal bag is scanned last, so a match
	/// there takes precedence. It stays 0 when nothing matches.
	/// </summary>
	public uint GetSameGoodsNum(string orgname, out uint goodsid)
	{
		uint num = 0;
		goodsid = 0;
		for (int i = 0; i < PackageQuest.Count; i++)
		{
			if (orgname.Equals(PackageQuest[i].OrgName))
			{
				num += (uint)PackageQuest[i].Amount;
				goodsid = PackageQuest[i].ID;
			}
		}

		for (int i = 0; i < PackageEquip.Count; i++)
		{
			if (orgname.Equals(PackageEquip[i].OrgName))
			{
				num += (uint)PackageEquip[i].Amount;
				goodsid = PackageEquip[i].ID;
			}
		}

		for (int i = 0; i < PackegGoods.Count; i++)
		{
			if (orgname.Equals(PackegGoods[i].OrgName))
			{
				num += (uint)PackegGoods[i].Amount;
				goodsid = PackegGoods[i].ID;
			}
		}
		return num;
	}

	public string GetGoodsOrgName(int goodsid)
	{
		string orgname = string.Empty;
		if (GetPlayerGoods(goodsid) != null)
		{
			orgname = GetPlayerGoods(goodsid).OrgName;
		}
		return orgname;
	}

	public List<Goods> GetInlayStone(int stoneType, int withoutIndex)
	{
		List<Goods> _list = new List<Goods>();
		for (int i = 0; i < PackegGoods.Count; i++)
		{
			GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(PackegGoods[i].OrgName);
			if (gd == null)
			{
				continue;
			}
			if (gd.StoneType != stoneType || gd.GoodIndex == withoutIndex)
			{
				continue;
			}
			_list.Add(PackegGoods[i]);
		}
		return _list;
	}
	public List<Goods> GetWingMakeNeedW(List<int> wingList)
	{
		List<Goods> _list = new List<Goods>();
		for (int i = 0; i < PackegGoods.Count; i++)
		{
			GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(PackegGoods[i].OrgName);
			if (gd == null) continue;
			if (!wingList.Contains(gd.GoodIndex))
			{
				continue;
			}
			if (PackegGoods[i].GoodsIsEffective)
			{
				_list.Add(PackegGoods[i]);
			}
		}
		return _list;
	}
	public List<Goods> GetMyWingToRefine()
	{
		List<Goods> _list = new List<Goods>();
		for (int i = 0; i < PackegGoods.Count; i++)
		{
			GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(PackegGoods[i].OrgName);
			if (gd == null)
			{
				continue;
			}
			// An item must match the player's occupation exactly, be within the level and stage
			// limits, be equipment for the wings slot, and be effective.
			if (gd.OccLimit == byOccupation &&
				gd.LevelLimit <= byLevel &&
				gd.OccStagelimit <= OccStage &&
				gd.Type == GOODS_TYPE.GT_EQUIPMENT &&
				gd.EquipPos == EQUIP_POS.EPOS_WINGS &&
				PackegGoods[i].GoodsIsEffective)
			{
				_list.Add(PackegGoods[i]);
			}
		}
		return _list;
	}

	public List<Goods> GetWingUpEquipList(List<uint> withoutList)
	{
		List<Goods> _list = new List<Goods>();
		for (int i = 0; i < PackegGoods.Count; i++)
		{
			if (withoutList.Contains(PackegGoods[i].ID))
			{
				continue;
			}
			GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(PackegGoods[i].OrgName);
			// Slots with a value above 8, and necklaces, are skipped. Below that, only equipment
			// of quality 3 or more qualifies, except the fly slot, which takes any quality.
			if (gd == null
				|| (int)gd.EquipPos > 8
				|| gd.EquipPos == EQUIP_POS.EPOS_NECKLACE)
			{
				continue;
			}
			if (gd == null
				|| gd.Type != GOODS_TYPE.GT_EQUIPMENT
				|| (gd.Quality < 3 && gd.EquipPos != EQUIP_POS.EPOS_FLY))
			{
				continue;
			}
			_list.Add(PackegGoods[i]);
		}
		return _list;
	}

	//通过下标条件容器中的物品
	public Goods GetGoods(int packegpos)
	{
		for (int i = 0; i < PackegGoods.Count; i++)
		{
			if (packegpos.Equals(PackegGoods[i].PackegPos))
			{
				return PackegGoods[i];
			}
		}
		return null;
	}


	/// <summary>
	/// Collects up to goodsNum bag entries, counting stacks rather than amounts. If goodsNum is
	/// zero or less, the list comes back empty.
	/// </summary>
	public List<Goods> GetSameGoodsInTure(string orcName, int goodsNum)
	{
		List<Goods> _goodsList = new List<Goods>();
		for (int i = 0; i < PackegGoods.Count; i++)
		{
			if (PackegGoods[i].OrgName.Equals(orcName))
			{
				if (_goodsList.Count < goodsNum)
				{
					_goodsList.Add(PackegGoods[i]);
				}

				if (_goodsList.Count >= goodsNum)
				{
					break;
				}
			}
		}
		return _goodsList;
	}

	public int GetFirstTypeGoods(int type)
	{
		foreach (var itemu in PackegGoods)
		{
			if (UnitySingleton<GoodsManager>.Instance.GetGoods(itemu.OrgName).EquipType == type)
			{
				return itemu.PackegPos;
			}
		}
		if (LOG.LogError) Debug.LogError("not found this type in packeg " + type);
		return -1;
	}

	//是否优秀装备
	public bool BetterGoods(Goods goods)
	{
		if (goods != null && goods.GoodsIsEffective)
		{
			GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(goods.OrgName);
			if (gd != null && gd.Type == GOODS_TYPE.GT_EQUIPMENT)
			{
				if (gd.OccLimit != byOccupation && gd.OccLimit != (int)OCC_TYPE.OCC_Common)
				{
					return false;
				}
				// An item for earring slot 1 also counts as better if it beats whatever is worn in
				// earring slot 2.
				if (UnitySingleton<GoodsManager>.Instance.IsBetter(goods, GetEquipment(gd.EquipPos)) ||
					(gd.EquipPos == EQUIP_POS.EPOS_EARRING1 && UnitySingleton<GoodsManager>.Instance.IsBetter(goods, GetEquipment(EQUIP_POS.EPOS_EARRING2))))
				{
					return true;
				}
			}
		}
		return false;
	}



	public bool TipBetterGoods(Goods goods)
	{
		bool _isBetter = false;
		if (goods != null)
		{
			GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(goods.OrgName);
			if (gd != null)
			{
				// Level and stage limits are checked for every item type. The occupation check
				// applies to equipment only.
				if (gd.LevelLimit > byLevel || gd.OccStagelimit > OccStage)
				{
					return false;
				}
				if (gd.Type == GOODS_TYPE.GT_EQUIPMENT)
				{
					if (gd.OccLimit != byOccupation && gd.OccLimit != (int)OCC_TYPE.OCC_Common)
					{
						return false;
					}
					if (UnitySingleton<GoodsManager>.Instance.IsBetter(goods, GetEquipment(gd.EquipPos)))
					{
						_isBetter = true;
					}
				}
				// Even a better item is not tipped if its data says it cannot be equipped.
				if (_isBetter && !gd.EquipmentCanEquip())
					_isBetter = false;
			}
		}
		return _isBetter;
	}

	public int GetFlyModel()
	{
		if (isMain)
		{
			// During character choose or create, the main player never shows a fly model.
			if (Global.MainCreateType == CreateType.ChoosePlayer)
			{
				return 0;
			}
			else if (Global.MainCreateType == CreateType.CreatePlayer)
			{
				return 0;
			}
			else
			{
				if (PlayerEquipment.ContainsKey(EQUIP_POS.EPOS_FLY))
				{
					Goods _oData = PlayerEquipment[EQUIP_POS.EPOS_FLY];
					if (_oData != null)
					{
						GoodsData _goodsData = UnitySingleton<GoodsManager>.Instance.GetGoods(_oData.OrgName);
						if (_goodsData != null)
						{
							if (_oData.GoodsIsEffective)
							{ return UnitySingleton<GoodsManager>.Instance.GetModelIDBySex(_goodsData.GoodIndex, byGender); }
							else
							{ return 0; }
						}
					}
				}
			}
		}
		else
		{
			// Other players take the fly model from quick equip entry 12.
			return UnitySingleton<GoodsManager>.Instance.GetModelIDBySex(EquipQuick.CharEuipID[12], byGender);
		}
		return 0;
	}
	public EquipInfo GetShowEquip()
	{
		EquipInfo equip_show = EquipInfo.Empty();
		// The fashion model is shown only when a default fashion is set, a fashion model ID is
		// present, and HotKey[7] is zero. Otherwise the shown gear is used.
		if (m_DefaultFashionIndex > 0 && CurFashionModelID > 0 && HotKey[7] == 0)
		{
			equip_show = new EquipInfo(CurFashionModelID);
		}
		else
		{
			if (this.isMain)
			{
				if (Global.MainCreateType == CreateType.ChoosePlayer)
				{
					equip_show = _GetQuickEquipShow();
				}
				else if (Global.MainCreateType == CreateType.CreatePlayer)
				{
					equip_show = _GetMaxEquipForCreate();
				}
				else
				{
					equip_show = _GetNormalPlayerEquip();
				}
			}
			else
			{
				if (isForCheckInfo)
					equip_show = _GetNormalPlayerEquip();
				else
					equip_show = _GetQuickEquipShow();
			}
			if (equip_show.IsEmpty)
			{
				// When no cuirass model is found, the default model for this gender, occupation
				// and cuirass slot is used.
				int default_modelID = UnitySingleton<DataManager>.Instance.GetChaModelID(byGender, byOccupation, (int)EQUIP_POS.EPOS_CUIRASS);
				equip_show.TrySetModel(default_modelID);
			}
		}

		// The star occupation always gets special data 599, including when a fashion is shown.
		if (byOccupation == (byte)OCC_TYPE.OCC_TYPE_STAR)
		{
			equip_show.SetSpecialData(599);
		}

		return equip_show;
	}

	EquipInfo _GetMaxEquipForCreate()
	{
		EquipInfo equip_show = EquipInfo.Empty();
		int chain_id;
		int color = UnitySingleton<DataManager>.Instance.GetChaMaxModelID((int)byGender, (int)byOccupation, (int)EQUIP_POS.EPOS_CUIRASS, out chain_id);
		if (chain_id > 0)
		{
			equip_show.TrySetModel(chain_id);
		}
		return equip_show;
	}

	EquipInfo _GetQuickEquipShow()
	{
		EquipInfo equip_show = EquipInfo.Empty();
		// Quick equip entry 3 holds the cuirass shown on select screens and for other players.
		if (EquipQuick.CharEuipID[3] > 0)
		{
			int chain_id = UnitySingleton<GoodsManager>.Instance.GetModelIDBySex(EquipQuick.CharEuipID[3], byGender);
			equip_show.TrySetModel(chain_id);
		}
		return equip_show;
	}

	EquipInfo _GetNormalPlayerEquip()
	{
		EquipInfo equip_show = EquipInfo.Empty();
		if (PlayerEquipment.ContainsKey(EQUIP_POS.EPOS_CUIRASS))
		{
			Goods _oData = PlayerEquipment[EQUIP_POS.EPOS_CUIRASS];
			if (_oData != null)
			{
				GoodsData _goodsData = UnitySingleton<GoodsManager>.Instance.GetGoods(_oData.OrgName);
				if (_goodsData != null)
				{
					int chain_id = UnitySingleton<GoodsManager>.Instance.GetModelIDBySex(_goodsData.GoodIndex, byGender);
					equip_show.TrySetModel(chain_id);
				}
			}
		}
		return equip_show;
	}

	/// <summary>
	/// 添加装备
	/// </summary>
	/// <param name="pos"></param>
	public void AddEquipment(EQUIP_POS pos, Goods item)
	{
		if (!PlayerEquipment.ContainsKey(pos))
		{
			PlayerEquipment.Add(pos, item);
		}
		else
		{
			PlayerEquipment[pos] = item;
		}
		SetModelShowUpdate(pos);

		// The equipment UI is told only for the main player; DeleteEquip tells it for every
		// player.
		if (ID == UnitySingleton<PlayerManager>.Instance.MainPlayerID)
		{
			UnitySingleton<UIManager>.Instance.EquipEquipment(pos);
		}

		UpdateEquipEnchantSkill(pos, null);
	}

	//玩家卸载装备
	public void DeleteEquip(EQUIP_POS pos)
	{
		if (PlayerEquipment.ContainsKey(pos))
		{
			// Enchant skills are updated while the item is still in the dictionary, before it is
			// removed.
			UpdateEquipEnchantSkill(pos, PlayerEquipment[pos], true);
			PlayerEquipment.Remove(pos);
		}
		else if (LOG.Log)
		{
			Debug.LogWarning("卸载装备出错 " + pos);
		}
		SetModelShowUpdate(pos);
		UnitySingleton<UIManager>.Instance.EquipEquipment(pos);
	}

	//玩家是否装备该装备
	public bool BInEquip(uint goodsid)
	{
		foreach (var item in PlayerEquipment.Values)
		{
			if (item.ID == goodsid)
			{
				return true;
			}
		}
		return false;
	}

	public bool BInEquip(string gOrcName)
	{
		foreach (var itemu in PlayerEquipment.Values)
		{
			if (itemu.OrgName.Equals(gOrcName))
			{
				return true;
			}
		}
		return false;
	}

	public EQUIP_POS GetEquipPos(uint goodsid)
	{
		foreach (var item in PlayerEquipment.Keys)
		{
			if (PlayerEquipment[item].ID == goodsid)
			{
				return item;
			}
		}
		// EPOS_UNKNOW is returned when the item is not worn.
		return EQUIP_POS.EPOS_UNKNOW; // 改成这个 用于区别武器
	}

	public uint GetGoodsToGuide(out int type, EQUIP_POS equipType, int goodsLvl = 0, int upLvl = 0, int quality = 0)
	{
		uint goodsID = 0;
		int i = 0;
		List<Goods> _list = new List<Goods>();
		foreach (var _item in PlayerEquipment.Values)
		{
			_list.Add(_item);
		}
		i = 1;
		// type is set to 1 for worn gear, then 2 when the search falls back to the equipment bag.
		// It stays 2 if nothing is found anywhere, with a return of 0.
		goodsID = GetGoodsToGuide(_list, ref i, equipType, goodsLvl, upLvl, quality);
		_list.Clear();
		if (goodsID == 0)
		{
			_list = new List<Goods>(PackageEquip);
			i = 2;
			goodsID = GetGoodsToGuide(_list, ref i, equipType, goodsLvl, upLvl, quality);
		}
		type = i;
		return goodsID;
	}

	/// <summary>
	/// Returns the ID of the first item whose equip type matches. A zero level, upgrade or quality
	/// argument means that filter is skipped. Returns 0 when nothing matches.
	/// </summary>
	public uint GetGoodsToGuide(List<Goods> list, ref int type, EQUIP_POS equipType, int goodsLvl = 0, int upLvl = 0, int quality = 0)
	{
		for (int i = 0; i < list.Count; i++)
		{
			bool isLvl = false;
			GoodsData _goodsData = UnitySingleton<GoodsManager>.Instance.GetGoods(list[i].OrgName);
			if (_goodsData.EquipType == (byte)equipType)
			{
				if (goodsLvl != 0)
				{
					if (_goodsData.LevelLimit == goodsLvl)
					{
						isLvl = true;
					}
					else
					{
						continue;
					}
				}
				else
				{
					isLvl = true;
				}
				if (upLvl != 0)
				{
					if (list[i].GetAddValue(EGOODS_ADDON_PRO.EGAP_UPGRADE_LEVEL) == upLvl)
					{
						isLvl = true;
					}
					else
					{
						continue;
					}
				}
				else
				{
					isLvl = true;
				}
				if (quality != 0)
				{
					if (_goodsData.Quality == quality)
					{
						isLvl = true;
					}
					else
					{
						continue;
					}
				}
				else
				{
					isLvl = true;
				}
				if (isLvl)
				{
					return list[i].ID;
				}
			}
		}
		return 0;
	}

	//是否有该位置装备 存在装备为true 否则为false
	public bool HaveEquipByPos(EQUIP_POS pos)
	{
		// An empty dictionary short-circuits before the key lookup.
		if (PlayerEquipment.Count == 0)
		{
			return false;
		}
		if (PlayerEquipment.ContainsKey(pos))
		{
			return true;
		}
		return false;
	}

	//获取装备物品 没有返回NULL
	public Goods GetEquipment(EQUIP_POS pos)
	{
		if (PlayerEquipment.Count == 0)
		{
			return null;
		}

		if (PlayerEquipment.ContainsKey(pos))
		{
			Goods _oData = PlayerEquipment[pos];
			return PlayerEquipment[pos];
		}
		return null;
	}

	public Goods GetEquipmentByID(uint goodsid)
	{
		foreach (var item in PlayerEquipment.Values)
		{
			if (item.ID == goodsid)
			{
				return item;
			}
		}
		return null;
	}

	public int GetSameSuitCount(int suitID)
	{
		int numSuit = 0;
		if (suitID == 0)
		{
			return 0;
		}
		// Only slot values from EPOS_WEAPON up to 10 count toward a suit. A suitID of 0 always
		// counts as no pieces.
		for (int i = (int)EQUIP_POS.EPOS_WEAPON; i < 11; i++)
		{
			if (PlayerEquipment.ContainsKey((EQUIP_POS)i))
			{
				Goods _goods = PlayerEquipment[(EQUIP_POS)i];
				if (_goods == null)
				{
					continue;
				}
				if ((_goods.GetAddValue(EGOODS_ADDON_PRO.EGAP_SUITID)) == suitID)
				{
					numSuit++;
				}
			}
		}

		return numSuit;
	}



	/// <summary>
	/// 从协议解透出当前装备
	/// </summary>
	/// <param name="data"></param>
	public void DeserializeEquipment(byte[] data)
	{
		BinarySerializer serializer = new BinarySerializer(data);
		int num = serializer.ReadInt();
		// Worn gear is replaced wholesale. AddEquipment refreshes the model, UI and enchant skills
		// for each slot read.
		PlayerEquipment.Clear();
		for (int i = 0; i < num; i++)
		{
			int pos = serializer.ReadInt();
			Goods item = new Goods();
			item.SetBaseInfo(serializer);
			AddEquipment((EQUIP_POS)pos, item);
			item = null;
		}

		serializer = null;
	}

	public void ShowModelShowEuqip()
	{
	}
	/// <summary>
	/// 自身装备的改变
	/// </summary>
	public void ChangeEquipment(MSGS2C_EQUIP msg)
	{
		Goods goods = GetGoods((uint)msg.nEquipID);
		GoodsData gd = goods == null ? null : UnitySingleton<GoodsManager>.Instance.GetGoods(goods.OrgName);
		if (msg.nStatus == (int)ItemChangePos.Exchange)//换装备
		{
			Goods _goods = GetEquipment((EQUIP_POS)msg.nEquipPosType);

			// Exchange: the item coming off takes the bag slot the server names, the new item goes
			// onto the slot, leaves the bag, and the old item is put in the bag.
			if (_goods != null && goods != null)
			{
				// The slot is set before AddPackegGoods so the item lands at the server's position
				// and sorts there.
				_goods.PackegPos = msg.nAddBackPackPosIndex;
				AddEquipment((EQUIP_POS)msg.nEquipPosType, goods);
				// The bag entry is removed before the old equipment is added back, so the full-bag
				// check in AddPackegGoods sees the count after the swap.
				DeletePackegGoods((uint)msg.nEquipID, PackageTYPE.P_Normal);
				AddPackegGoods(_goods, PackageTYPE.P_Normal);
			}
		}
		else if (msg.nStatus == (int)ItemChangePos.AddEquip)
		{
			AddEquipment((EQUIP_POS)msg.nEquipPosType, goods);
			DeletePackegGoods((uint)msg.nEquipID, PackageTYPE.P_Normal);
		}
		goods = null;
	}

	public void SetModelChange(int preM, int curModelID, EQUIP_POS ePos)
	{
		SetModelShowUpdate(ePos);
	}

	public void SetUpdateEquipEffect()
	{
		// Updates are requested only in the normal model state; requests made in other states are
		// dropped.
		if (IsModelState(ModelState.Normal))
		{
			update_equip_effect = true;
		}
	}

	public void SetUpdateModel()
	{
		if (IsModelState(ModelState.Normal))
		{
			updateModel = true;
		}
	}

	void UpdateModelShow()
	{
		if (updateModel)
		{
			// The flag is cleared before UpdateEquip runs, so a request raised during the update
			// survives to the next pass.
			updateModel = false;
			UpdateEquip();
		}

		if (update_equip_effect)
		{
			UpdateEquipEffect(false);
			update_equip_effect = false;
		}
	}
}
