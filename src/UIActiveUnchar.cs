using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using GameData;

public class UIActiveUnchar : UIWindow
{
    public static uint Click_MapID = 0;
    float ClickTime = 2f;
    bool bCanClick = true;
    bool canEnter = false;
    uint curShowMJID = 0;
    int curMJSID = 0;

    Item_Good[] itemG = new Item_Good[3];
    bool bInit = false;
    List<Item_ActiveUnChar> items = new List<Item_ActiveUnChar>();

    //------------------------------------------------------------
    private void InitComponent()
    {
        if (bInit) return;
        bInit = true;

        for (int i = 0; i < 3; ++i)
        {
            itemG[i] = transform.FindChild("Item_Goods" + (i + 1).ToString()).GetComponent<Item_Good>();
        }
    }

    public override void Show()
    {
        base.Show();
        InitComponent();
        ClickTime = 2f;
        bCanClick = true;
        SetUIData();
    }

    /// <summary>
    /// A new item is cloned for every map entry each time the window opens, in place of the items
    /// of earlier openings.
    /// </summary>
    void SetUIData()
    {
        GameObject objPrefab = transform.FindChild("Item_Unchared").gameObject;
        for (int i = 0; i < items.Count; ++i)
        {
            items[i].transform.parent = null;
            Destroy(items[i].gameObject);
        }
        items.Clear();

        for (int i = 0; i < UnitySingleton<DataManager>.Instance.miscConfig.mjInfos.Count; ++i)
        {
            Item_ActiveUnChar curItem = GameObject.Instantiate(objPrefab).GetComponent<Item_ActiveUnChar>();
            items.Add(curItem);
            curItem.transform.parent = objPrefab.transform.parent;
            curItem.transform.localScale = Vector3.one;
            curItem.SetData(UnitySingleton<DataManager>.Instance.miscConfig.mjInfos[i]);
        }

        // The first configured map is selected by default; an empty list leaves nothing selected.
        if (UnitySingleton<DataManager>.Instance.miscConfig.mjInfos.Count > 0)
            ShowMJInfo(UnitySingleton<DataManager>.Instance.miscConfig.mjInfos[0].mapID);
    }

    void ShowMJInfo(uint mjID)
    {
        int i = 0;
        for (i = 0; i < items.Count; ++i)
            items[i].SetCheck(mjID);
        curShowMJID = mjID;
        MiJingInfo mji = UnitySingleton<DataManager>.Instance.GetMijingInfo(mjID);
        if (mji != null)
        {
            canEnter = UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel >= mji.EnterLv;
            curMJSID = mji.scriptID;
            // The three reward slots show the first three reward entries and blank any slot that
            // has no entry.
            for (i = 0; i < 3; ++i)
            {
                if (i < mji.mainG.Count)
                    itemG[i].SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(mji.mainG[i].Index), mji.mainG[i].num);
                else
                    itemG[i].ShowEmpty();
            }
        }
    }

    /// <summary>
    /// Sends the teleport request at most once every 2 seconds; the cooldown is counted down in
    /// FixedUpdate.
    /// </summary>
    public void SendCX()
    {
        if (canEnter)
        {
            if (!bCanClick)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(100119));
                return;
            }
            bCanClick = false;
            MSGC2S_MISC_CHUANSONG mcs = new MSGC2S_MISC_CHUANSONG();
            mcs.type = curMJSID;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(mcs));
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(150219));

        }
    }


    void FixedUpdate()
    {
        if (Click_MapID > 0)
        {
            if (curShowMJID != Click_MapID)
                ShowMJInfo(Click_MapID);
            // A map ID of 0 means nothing was clicked, so 0 can never be selected this way.
            Click_MapID = 0;
        }

        // 时间
        if (!bCanClick)
        {
            ClickTime -= Time.fixedDeltaTime;
            if (ClickTime <= 0.01f)
            {
                ClickTime = 2f;
                bCanClick = true;
            }
        }
    }
}
