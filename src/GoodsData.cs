/*
 * Describes one item as read by XmlSerializer from a GoodAttr element: most fields come from XML
 * attributes, and the addInfo, recastInfo and enchantInfo lists come from child elements.
 * Properties turn the stored numbers into easier values: byte flags become bools (1 is true,
 * anything else false), and plain ints are cast to the GOODS_TYPE and EQUIP_POS enums. Display and
 * rule helpers read the main player from PlayerManager and look up localized strings by ID through
 * DataManager, so they depend on those singletons being ready. The two lookup dictionaries are not
 * filled by deserialization or by any code here, yet the addon lookups read them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

[System.Serializable]
[XmlRoot("GoodAttr")]
public class GoodsData
{
    /// <summary>
    /// With no Xml attribute on it, XmlSerializer maps this public field to a child element named
    /// ShowBind rather than to an attribute.
    /// </summary>
    public bool ShowBind;

    /// <summary>
    /// Marked XmlIgnore, so it stays null after deserialization; GetAddValue and GetAddon call
    /// ContainsKey on it, so it has to be built before they are used.
    /// </summary>
    [XmlIgnore]
    public Dictionary<EGOODS_ADDON_PRO, PropertyBase> additionIndex;
    /// <summary>
    /// Also ignored by XML and left null after loading; GetEnchantAddon dereferences it directly.
    /// </summary>
    [XmlIgnore]
    public Dictionary<EGOODS_ADDON_PRO, EnchantInfo> enchantAddIndex;
    [XmlAttribute("OrigName")]
    public string GoodsName;
    [XmlAttribute("MaxZJLV")]
    public int MaxZJLV;
    [XmlAttribute("Index")]
    public int GoodIndex;              
    [XmlAttribute("RebuyGIndex")]
    public int RebuyGIndex;          
    /// <summary>
    /// A string-table ID, not text; GetName and GetNameWithColor resolve it through DataManager or
    /// MyColor.
    /// </summary>
    [XmlAttribute("TextName__")]
    public int TextName;               
    /// <summary>
    /// The raw stored type; code reads and writes it through the Type property.
    /// </summary>
    [XmlAttribute("Type")]
    public int G_Type;                    
    [XmlAttribute("IconName")]
    public string IconName;
    [XmlAttribute("GoodsFlagType")]
    public int GoodsFlagType;
    [XmlAttribute("ModelidMale")]
    public int ModelidMale;              
    [XmlAttribute("Modelid")]
    public int Modelid;
    [XmlAttribute("ShowUIModelID")]
    public uint ShowUIModelID;           
    [XmlAttribute("ShowUIModelTipIndex")]
    public int ShowUIModelTipIndex;  
    [XmlAttribute("ShowUIModelPosY")]
    public float ShowUIModelPosY;      
    /// <summary>
    /// Starts at 1.0, and XmlSerializer leaves that value in place when the attribute is missing
    /// from the XML.
    /// </summary>
    [XmlAttribute("ShowUIModelScale")]
    public float ShowUIModelScale = 1.0f;     
    [XmlAttribute("EquipBuffID")]
    public int EquipBuffID;           

    [XmlAttribute("ModelidFemale")]
    public int ModelidFemale;     
    [XmlAttribute("DropModelid")]
    public int DropModelid;      
    [XmlAttribute("Desc__")]
    public int DescID;                  
    [XmlAttribute("BaseDesc__")]
    public int BaseDescID;  	    
    [XmlAttribute("From__")]
    public int From;		        
    [XmlAttribute("MaxNum")]
    public ulong MaxNum;            
    [XmlAttribute("LinkListStr")]
    public string LinkListStr;   	
    [XmlAttribute("Goodlevel")]
    public int GoodLevel;          
    /// <summary>
    /// Multiplied by a level-based experience coefficient in DescString.
    /// </summary>
    [XmlAttribute("RExp")]
    public int RExp;                 
    [XmlAttribute("Levellimit")]
    public int LevelLimit;         
    /// <summary>
    /// Zero makes GetOccLook fall back to the main player's occupation, and that occupation then
    /// drives the fight-power calculation.
    /// </summary>
    [XmlAttribute("Occlimit")]
    public byte OccLimit;		    
    [XmlAttribute("Sexlimit")]
    public byte SexLimit;		
    /// <summary>
    /// Cast to EMyColor for coloured names; SetQualitySprite only has sprites for the values 2 to
    /// 7.
    /// </summary>
    [XmlAttribute("Quality")]
    public byte Quality;		     
    [XmlAttribute("StarLv")]
    public int StarLv;             
    /// <summary>
    /// Read by WingGenerationByStepLv and compared with the slot's inlay stage in bCanInlay.
    /// </summary>
    [XmlAttribute("StepLv")]
    public int StepLv;                
    [XmlAttribute("StrenLimit")]
    public int StrenLimit;          
    [XmlAttribute("IntellLimit")]
    public int IntellLimit;           
    [XmlAttribute("PhyLimit")]
    public int PhyLimit;     
    [XmlAttribute("SuitID1")]
    public int SuitID1;       
    [XmlAttribute("SuitID2")]
    public int SuitID2;           
    [XmlAttribute("AgileLimit")]
    public int AgileLimit;         
    [XmlAttribute("OccStagelimit")]
    public byte OccStagelimit;		    
    [XmlAttribute("BaseScore")]
    public int BaseScore;      
    [XmlAttribute("StarScore")]
    public int StarScore;          
    [XmlAttribute("PriceType")]
    public int PriceType;            
    [XmlAttribute("price")]
    public int Price;			    
    [XmlAttribute("GoodsCanQuickUse")]
    public byte bQuickUse;
    [XmlAttribute("CanQuick")]
    public byte bQuick;
    /// <summary>
    /// Exposed as the EQUIP_POS enum through EquipPos.
    /// </summary>
    [XmlAttribute("EquipType")]
    public byte EquipType;
    /// <summary>
    /// XmlElement on a list reads every Base child that sits directly under GoodAttr, with no
    /// wrapper element; GetGoodsFightPower and GetAddInfo read this list.
    /// </summary>
    [XmlElement("Base")]
    public List<PropertyBase> addInfo = new List<PropertyBase>();
    [XmlAttribute("InlayGold")]
    public int InlayCost;
    [XmlAttribute("UnInlayGold")]
    public int RemoveCost;
    [XmlAttribute("ComposeType")]
    public int ComposeType;	    
    [XmlAttribute("ComposeGold")]
    public int ComposeCost;             
    [XmlAttribute("TransformGold")]
    public int TransformCost;         
    [XmlAttribute("UpLevelID")]
    public int NextLevelID;	   
    [XmlAttribute("UpLevelGold")]
    public int UpLevelCost;         
    [XmlAttribute("StoneType")]
    public int StoneType;          
    [XmlAttribute("SchemeType")]
    public int SchemeType;	    
    [XmlAttribute("ManuType")]
    public int ManuType;	   
    [XmlAttribute("XFCost")]
    public int XFCost;	       
    [XmlAttribute("StuffLv")]
    public int StuffLv;      
    [XmlAttribute("bAwake")]
    public int bAwake;      
    [XmlAttribute("fUpLevelRatio")]
    public int fUpLevelRatio;       
    [XmlAttribute("fUpPosRatio")]
    public int fUpPosRatio;            
    [XmlAttribute("CanBeUse")]
    public byte _CanBeUse;
    [XmlAttribute("bRecast")]
    public byte bCanRecast;
    [XmlAttribute("MaxUpgradeLevel")]
    public int MaxUpgradeLevel;
    [XmlAttribute("bEnchant")]
    public byte bEnchant;
    [XmlAttribute("bInherit")]
    public byte bInherit;
    [XmlAttribute("Batch")]
    public int Batch;
    [XmlAttribute("bLorder")]
    public byte bLorder;
    [XmlAttribute("BCompose")]
    public byte BCompose;
    [XmlAttribute("CanBeSale")]
    public byte _CanBeSale;
    [XmlAttribute("BSmelt")]
    public byte BSmelt;
    [XmlAttribute("MakeGoodsIndex")]
    public int MakeIndex;
    [XmlAttribute("RecPrice")]
    public int RecPrice;
    /// <summary>
    /// XmlArray means these Base entries are nested inside a Recast wrapper element, which keeps
    /// them apart from the unwrapped Base entries that fill addInfo.
    /// </summary>
    [XmlArray("Recast")]
    [XmlArrayItem(ElementName = "Base", IsNullable = true, Type = typeof(PropertyBase))]
    public List<PropertyBase>  recastInfo = new List<PropertyBase>();
    /// <summary>
    /// Filled from Enchant child elements that sit directly under the root element.
    /// </summary>
    [XmlElement("Enchant")]
    public List<EnchantInfo> enchantInfo = new List<EnchantInfo>();
	[XmlAttribute("AuctionPriceType")]
    public int AuctionPriceType;
    [XmlAttribute("GoodsType")]
    public int GoodsType;
    [XmlAttribute("AuxType")]
    public int AuxType;
    [XmlAttribute("Cooldowntype")]
    public int CoolDownType;
    [XmlAttribute("StarEffect")]
    public int nEffectStar;
    [XmlAttribute("SuitEffect")]
    public int nEffectSuit;
    [XmlAttribute("MakeGoodsIndex2")]
    public int MakeIndex2;

	/// <summary>
	/// Colours the name only when Quality is above zero and withColor is true; in every other case
	/// the plain localized string is returned, for example any item with Quality 0.
	/// </summary>
	public string GetName(bool withColor = true)
    {
        if (Quality > 0)
        {
            if(withColor)
            return MyColor.GetColor(TextName, (EMyColor)Quality);
        }

        return UnitySingleton<DataManager>.Instance.GetString(TextName);
    }

    /// <summary>
    /// The item's own Quality decides whether colour is applied, but the colour itself comes from
    /// nQuality, so the default argument passes EMyColor 0.
    /// </summary>
    public string GetNameWithColor(int nQuality = 0)
    {
        if (Quality > 0)
        {
            return MyColor.GetColor(TextName, (EMyColor)nQuality);
        }

        return UnitySingleton<DataManager>.Instance.GetString(TextName);
    }

    /// <summary>
    /// A two-way wrapper, so setting Type changes G_Type, which is what gets serialized.
    /// </summary>
    public GOODS_TYPE Type
    {
        get
        {
            return (GOODS_TYPE)G_Type;
        }
        set
        {
            G_Type = (int)value;
        }
    }

    /// <summary>
    /// Returns -1 for any gender value other than female or male.
    /// </summary>
    public int GetModelIDBySex(EGENDER sex)
    {
        if (sex == EGENDER.GENDER_FEMALE)
        {
            return ModelidFemale;
        }
        else if (sex == EGENDER.GENDER_MALE)
        {
            return ModelidMale;
        }
        return -1;
    }

    /// <summary>
    /// Maps StepLv 5, 6, 8 and 10 to generations 1 to 4; every other step, for example 7, gives 0.
    /// </summary>
    public int WingGenerationByStepLv()
    {
        switch (StepLv)
        {
            case 5:
                return 1;
            case 6:
                return 2;
            case 8:
                return 3;
            case 10:
                return 4;
            default:
                return 0;
        }
    }

    /// <summary>
    /// When the description ID and RExp are both positive and a main player exists, the description
    /// is used as a format string and filled with the experience amount; otherwise the unformatted
    /// string is returned.
    /// </summary>
    public string DescString
    {
        get
        {
            if (DescID > 0 && RExp > 0 && UnitySingleton<PlayerManager>.Instance.MainPlayer != null)
            {
                int lv = UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel;
                // The player's level is capped at GoodLevel; for example, a level 60 player and
                // GoodLevel 50 use the coefficient for level 50.
                lv = lv <= GoodLevel ? lv : GoodLevel;
                // The product is computed in ulong so large coefficients don't overflow int before
                // Helper formats the number.
                return string.Format(UnitySingleton<DataManager>.Instance.GetString(DescID), Helper.GetNumShowString((ulong)RExp * (ulong)UnitySingleton<DataManager>.Instance.GetExpCoefficient(lv), 0));
            }
            return UnitySingleton<DataManager>.Instance.GetString(DescID);
        }

    }

    /// <summary>
    /// 获得适用职业
    /// </summary>
    private byte GetOccLook()
    {
        // When there is no main player, this returns 0 even if OccLimit is 0.
        if (OccLimit == 0 && UnitySingleton<PlayerManager>.Instance.MainPlayer != null)
        {
            return UnitySingleton<PlayerManager>.Instance.MainPlayer.byOccupation;
        }
        return OccLimit;
    }

    /// <summary>
    /// 当前背包格子显示物品是否显示在快捷栏
    /// </summary>
    public bool GoodsCanQuickUse
    {
        get { return bQuickUse == 1; }
    }

    /// <summary>
    /// 当前物品是否能够设置成快捷栏
    /// </summary>
    public bool CanSetQuick
    {
        get { return bQuick == 1; }
    }

    public EQUIP_POS EquipPos
    {
        get { return(EQUIP_POS)EquipType; }
    }
    /// <summary>
    /// 物品是否可直接使用
    /// </summary>
    public bool CanBeUse
    {
       get { return _CanBeUse==1;}
	}
    /// <summary>
    /// 物品是否可镶嵌到装备上
    /// </summary>
	public bool bCanInlay
	{
		get
        {
            // Looks up the stage that this item's equipment slot requires; the item qualifies once
            // StepLv reaches it, for example with stage 3 and StepLv 3.
            int inlayLevel = UnitySingleton<DataManager>.Instance.GetGoodInlayStageByEquipPos((int)EquipPos);
            return inlayLevel <= StepLv;
        }
    }
    /// <summary>
    /// 是否可以出售给NPC
    /// </summary>
    public bool CanBeSale
    {
        get { return _CanBeSale == 1; }
    }

	public EnchantInfo GetEnchantAddon(EGOODS_ADDON_PRO type)
    {
        // Returns null when the type has no enchant entry.
        if(enchantAddIndex.ContainsKey(type))
        {
            return enchantAddIndex[type];
        }
        return null;
    }
    /// <summary>
    /// 得到条目数值 
    /// </summary>
	public int GetAddValue(EGOODS_ADDON_PRO type)
	{
		// A missing type and a type stored with value 0 both give 0, so callers can't tell them
		// apart.
		if(additionIndex.ContainsKey(type))
		{
			return additionIndex[type].Value;
		}
		return 0;
	}
    /// <summary>
    /// 得到条目
    /// </summary>
	public PropertyBase GetAddon(EGOODS_ADDON_PRO type)
	{
		// Unlike GetAddValue, a missing entry gives null, which lets callers detect absence.
		if(additionIndex.ContainsKey(type))
		{
			return additionIndex[type];
		}
		return null;
	}

    /// <summary>
    /// 此物品产生的战斗力(物品详情显示战斗力)
    /// </summary>
    public int GetGoodsFightPower(byte occ = 0)
    {
        // The sum is kept as a float and rounded up at the end, so a total of 10.2 gives 11.
        float power = 0;

        // An occ of 0 means use OccLimit, or the player's occupation when OccLimit is also 0.
        byte usedOcc = occ == 0 ? GetOccLook() : occ;
        int useOccType = Occupation.GetOccupationType(usedOcc);

        for (int i = 0; i < addInfo.Count; i++)
        {
            power += MySingleton<Helper>.Instance.GetFightPower(useOccType, addInfo[i].Type, addInfo[i].Value, false);
        }
        return Mathf.CeilToInt(power);
    }

	public string GetAddonName(EGOODS_ADDON_PRO type)
	{
		string content = string.Empty;
		
		return content;
	}

    public void SetQualitySprite(UISprite sprQ)
    {
        string spr = string.Empty;
        // Quality 0 or 1, or anything above 7, leaves spr empty.
        switch (Quality)
        {
            case 2:
                spr = "Icon_0026";
                break;
            case 3:
                spr = "Icon_0027";
                break;
            case 4:
                spr = "Icon_0028";
                break;
            case 5:
                spr = "Icon_0029";
                break;
            case 6:
                spr = "Icon_0030";
                break;
            case 7:
                spr = "Icon_0031";
                break;

        }

        // The sprite is hidden instead of being left with the name of an earlier item.
        if (string.IsNullOrEmpty(spr))
        {
            sprQ.enabled = false;
        }
        else
        {
            sprQ.enabled = true;
            sprQ.spriteName = spr;
        }
    }


    /// <summary>
    /// 物品类型字符
    /// </summary>
    public string GetGoodsTypeName()
    {

        // Only these four types have labels; every other type gives an empty string.
        switch (Type)
        {
            case GOODS_TYPE.GT_CONSUMABLE:
                return UnitySingleton<DataManager>.Instance.GetString(100083);
            case GOODS_TYPE.GT_MATERIAL:
                return UnitySingleton<DataManager>.Instance.GetString(100086);
            case GOODS_TYPE.GT_QUEST:
                return UnitySingleton<DataManager>.Instance.GetString(100085);
            case GOODS_TYPE.GT_USELESS:
                return UnitySingleton<DataManager>.Instance.GetString(100084);
            default:
                return string.Empty;
        }
    }
    /// <summary>
    /// 装备佩戴状态
    /// </summary>
    public bool EquipmentCanEquip()
    {

        string reason = string.Empty;

        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        // With no main player loaded, the item counts as not equippable.
        if (player == null) return false;

        // 等级限制
        if (LevelLimit > 0 && player.byLevel < LevelLimit)
        {
            return false;
        }

        // 力量限制
        if (StrenLimit > 0 && player.GetPlayerFightProperty(FightShapePropType.FSPT_STRENGTH) < (ulong)StrenLimit)
        {
            return false;
        }

        // 智力限制
        if (IntellLimit > 0 && player.GetPlayerFightProperty(FightShapePropType.FSPT_INTELLIGENCE) < (ulong)IntellLimit)
        {
            return false;
        }

        // 体力限制
        if (PhyLimit > 0 && player.GetPlayerFightProperty(FightShapePropType.FSPT_PHYSICAL) < (ulong)PhyLimit)
        {
            return false;
        }

        // 敏捷限制
        if (AgileLimit > 0 && player.GetPlayerFightProperty(FightShapePropType.FSPT_AGILE) < (ulong)AgileLimit)
        {
            return false;
        }

        player = null;

        return true;
    }


    /// <summary>
    /// 装备部位
    /// </summary>
    public string GetGoodsPosName()
    {
        // Slots 1 to 12 map to consecutive string IDs starting at 501250, so slot 3 gives 501252;
        // any other slot gives an empty string.
        if ((int)EquipPos > 0 && (int)EquipPos < 13)
            return UnitySingleton<DataManager>.Instance.GetString(501250 + (int)EquipPos - 1);
        else
            return string.Empty;


    }

     public PropertyBase GetAddInfo( int type)
    {
        // A linear scan that returns the first entry with a matching type, so later duplicates are
        // never reached.
        for (int i = 0; i < addInfo.Count; i++)
        {
            if (addInfo[i].Type == type)
            {
                return addInfo[i];
            }
        }

        // A missing type is logged only when LOG.LogError is set; null is returned either way.
        if(LOG.LogError)
        {
            Debug.LogError("Can not Find this type "+ type);
        }
     
        return null;
    }
}
