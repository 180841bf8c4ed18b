using UnityEngine;

/// <summary>
/// 时装 物品 Item
/// </summary>
public class Item_RoleFashion : MonoBehaviour
{
    private bool bInit = false;

    UILabel labName;
    UISprite sprIcon;
    UISprite sprQua;
    bool isEmpty = false;
    bool canNormalUse = false;
    string strLastTime = "";
    /// <summary>
    /// 是否设置为默认时装
    /// </summary>
    GameObject objIsEquip;
    GameObject objNormal;
    GameObject objSuiPian;

    FashionCompos composeInfo;
    FashionInfo ItemFashionInfo;
    UILabel labTime;
    GameObject objEquip;
    GameObject objUnEquip;

    int FashionLastTime = 0;
    bool TimeGo = false;

    UISlider sliSuiPian;
    UILabel labSuiPian;
    UISprite sprHB;
    UILabel labPrice;
    UISprite sprMakeBg;
    void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        sprIcon = transform.FindChild("sprIcon").GetComponent<UISprite>();
        sprQua = transform.FindChild("sprQuan").GetComponent<UISprite>();
        objIsEquip = transform.FindChild("sprEquip").gameObject;

        objNormal = transform.FindChild("ObjNormal").gameObject;
        objSuiPian = transform.FindChild("ObjSuiPian").gameObject;

        sprHB = objSuiPian.transform.FindChild("sprMoney").GetComponent<UISprite>();
        sliSuiPian = objSuiPian.transform.FindChild("sliNum").GetComponent<UISlider>();
        labSuiPian = objSuiPian.transform.FindChild("Lab_SuiPian").GetComponent<UILabel>();
        labPrice = objSuiPian.transform.FindChild("Lab_Money").GetComponent<UILabel>();


        labTime = objNormal.transform.FindChild("Lab_Time").GetComponent<UILabel>();

        sprMakeBg = objSuiPian.transform.FindChild("Btn_Make/Sprite").GetComponent<UISprite>();

        objEquip = objNormal.transform.FindChild("Btn_Equip").gameObject;
        objUnEquip = objNormal.transform.FindChild("Btn_UnEquip").gameObject;
    }

    public void Hide()
    {
        // Marks the entry empty so UpdateLastTime stops counting down for a hidden row.
        isEmpty = true;
        composeInfo = null;
        ItemFashionInfo = null;
        this.gameObject.SetActive(false);
    }

    bool CanMakeOne = false;
    public void OnEquip()
    {
        // Only outfits that are permanent or still within their time may send wear or remove
        // requests.
        if (canNormalUse)
        {
            MSGC2S_NFASHION_WEAR protocol = new MSGC2S_NFASHION_WEAR();
            protocol.index = ItemFashionInfo.Index;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(protocol));
        }
    }
    public void OnUnEquip()
    {
        if (canNormalUse)
        {
            MSGC2S_NFASHION_UNDRESS protocol = new MSGC2S_NFASHION_UNDRESS();
            protocol.index = ItemFashionInfo.Index;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(protocol));
        }
    }

    public void MakeOne()
    {
        // CanMakeOne is set only in the fragment SetData, so a make request needs enough owned
        // fragments.
        if (CanMakeOne)
        {
            MSGC2S_NFASHION_COMPOSE protocol = new MSGC2S_NFASHION_COMPOSE();
            protocol.goodsindex = (uint)composeInfo.MaterialIndex;
            protocol.targetday = composeInfo.TargetDay;
            protocol.targetindex = composeInfo.TargetIndex;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(protocol));
        }
    }
    /// <summary>
    /// 刷新时间
    /// </summary>
    public void UpdateLastTime()
    {
        // Meant to be called once per second; each call takes one second off the remaining time.
        if (isEmpty)
            return;
        if (TimeGo)
        {
            FashionLastTime--;
            labTime.text = string.Format(strLastTime, Helper.GetFashionTimeShow(FashionLastTime));
            if (FashionLastTime < 1)
            {
                TimeGo = false;

            }
        }
    }
    /// <summary>
    /// 显示时装的信息
    /// </summary>
    /// <param name="Info"></param>
    public void SetData(FashionInfo Info)
    {
        if (Info == null)
            return;
        this.gameObject.SetActive(true);
        InitComponent();
        objNormal.SetActive(true);
        TimeGo = false;
        objSuiPian.SetActive(false);
        isEmpty = false;
        composeInfo = null;
        ItemFashionInfo = Info;
        // Requires the main player to exist; a null player throws here.
        bool bIsDefault = UnitySingleton<PlayerManager>.Instance.MainPlayer.m_DefaultFashionIndex == Info.Index;//是否设置为默认时装

        labName.text = UnitySingleton<DataManager>.Instance.GetString(Info.TextName);

        MyFashionInfo fashioninfo = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetMyFashionInfo(Info.Index);
        sprIcon.spriteName = Info.IconName;

        canNormalUse = false;
        if (fashioninfo == null)
        {
            //未激活
            labTime.text = UnitySingleton<DataManager>.Instance.GetString(100387);//未激活
        }
        else if (fashioninfo.endTime == -1)
        {
            canNormalUse = true;
            labTime.text = UnitySingleton<DataManager>.Instance.GetString(150210);
        }
        else
        {//有限时间
            // endTime is in seconds while ServerTime is in milliseconds; e.g. endTime 1000 with
            // ServerTime 400000 leaves 600 seconds.
            FashionLastTime = fashioninfo.endTime - (int)(Global.ServerTime / 1000);
            if (FashionLastTime <= 0)
            {
                labTime.text = UnitySingleton<DataManager>.Instance.GetString(100388);//已过期
            }
            else
            {
                canNormalUse = true;
                // The localized prefix gets a {0} slot that each tick fills with the formatted
                // remaining time.
                strLastTime = UnitySingleton<DataManager>.Instance.GetString(150102) + "{0}";
                TimeGo = true;
                labTime.text = string.Format(strLastTime, Helper.GetFashionTimeShow(FashionLastTime));//过期时间
            }
        }

        objIsEquip.SetActive(bIsDefault);
        // Wear shows for usable outfits not yet default, remove only for the current default;
        // expired or locked ones show neither.
        objEquip.SetActive(!bIsDefault && canNormalUse);
        objUnEquip.SetActive(bIsDefault && canNormalUse);
    }
    /// <summary>
    /// 激活成功 如何处理
    /// </summary>
    public void UpdateItemData()
    {
        SetData(ItemFashionInfo);
    }

    public void UpdateCompose()
    {
        // composeInfo is cleared by the outfit SetData and Hide, so this does nothing after
        // either.
        SetData(composeInfo);
    }

    /// <summary>
    /// 显示时装碎片 信息
    /// </summary>
    /// <param name="Info"></param>
    public void SetData(FashionCompos Info)
    {
        if (Info == null)
            return;
        this.gameObject.SetActive(true);
        InitComponent();
        objNormal.SetActive(false);
        objSuiPian.SetActive(true);
        objIsEquip.SetActive(false);
        isEmpty = false;
        composeInfo = Info;

        TimeGo = false;
        FashionLastTime = 0;
        uint curSum = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(Info.OrcName);
        labName.text = UnitySingleton<DataManager>.Instance.GetString(Info.NameIndex);
        FashionInfo target = UnitySingleton<DataManager>.Instance.GetFashionByIndex(Info.TargetIndex);
        sprIcon.spriteName = target == null ? string.Empty : target.IconName;
        labSuiPian.text = curSum.ToString() + "/" + Info.MaterialCount.ToString();
        sprHB.spriteName = GameCurrency.GetCurrencyIcon(Info.PriceType);
        labPrice.text = Info.Price.ToString();
        // Fill ratio, e.g. 3 of 10 fragments gives 0.3; with MaterialCount 0 the float division
        // gives NaN or infinity.
        sliSuiPian.value = (1.0f * curSum) / Info.MaterialCount;
        // Greys out the make button when fragments are short; the price is not checked here.
        CanMakeOne = curSum >= Info.MaterialCount;
        sprMakeBg.color = CanMakeOne ? Color.white : Color.gray;
    }
}
