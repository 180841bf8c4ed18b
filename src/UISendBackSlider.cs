using UnityEngine;
using ProtoBuf;
using GameData;

public class UISendBackSlider : UIWindow
{
    private const string Key_GT = "bSendBackSlider";
    bool bInit = false;
    UILabel labName;
    UILabel labNum;
    UILabel labCost;
    UISlider sliNum;

    private int BackMinDisNum;
    private int BackMaxNum;
    private int BackDisNum;
    private int allCost;

    private static int BackDateID = 0;
    private static string BackName = string.Empty;
    private static int BackType = 0;
    private static int NormalNum = 0;
    private static int VipNum = 0;
    private static int NormalGemPrice = 0;
    private static int NormalGoldPrice = 0;
    private static int VipPrice = 0;

    public static void ShowBackInfo(string strName, int btype, int nNum, int vNum, int nGemPrice, int nGoldPrice, int nVipPrice, int nBackDateID)
    {
        BackName = strName;
        BackType = btype;
        NormalNum = nNum;
        VipNum = vNum;
        NormalGemPrice = nGemPrice;
        NormalGoldPrice = nGoldPrice;
        VipPrice = nVipPrice;
        BackDateID = nBackDateID;
    }

    //------------------------------------------------------------
    private void Init()
    {
        if (bInit) return;
        bInit = true;

        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        labNum = transform.FindChild("Slider/Thumb/LabNum").GetComponent<UILabel>();
        labCost = transform.FindChild("Lab_Cost").GetComponent<UILabel>();
        sliNum = transform.FindChild("Slider").GetComponent<UISlider>();
    }

    public override void Show()
    {
        Init();

        // The slider covers normal plus VIP counts. For example 3 normal and 2 VIP give a maximum
        // of 5, a start of 3 and a value of 0.6.
        BackMaxNum = NormalNum + VipNum;
        BackMinDisNum = 1;      //需求改为1个就显示刷新所有次数
        BackDisNum = NormalNum != 0 ? NormalNum : VipNum;
        // With nothing to buy back, the window closes right away, and the later division by
        // BackMaxNum is never reached.
        if (BackDisNum == 0)
        {
            Hide();
            return;
        }
        labNum.text = BackDisNum.ToString();

        sliNum.value = 1f * BackDisNum / (float)BackMaxNum;
        if (VipNum != 0)
            labName.text = BackName + string.Format(UnitySingleton<DataManager>.Instance.GetString(531456), NormalNum, VipNum);
        else
            labName.text = BackName + string.Format(UnitySingleton<DataManager>.Instance.GetString(531455), NormalNum);

        ShowCostLab();

        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// Gem buy-back charges the normal price up to NormalNum and the VIP price after it. For
    /// example 3 normal at 10 and 2 VIP at 20 give 5 for 3×10+2×20=70.
    /// </summary>
    void ShowCostLab()
    {
        if (BackType == 1)
        {
            if (BackDisNum <= NormalNum)
                allCost = BackDisNum * NormalGemPrice;
            else
                allCost = NormalNum * NormalGemPrice + (BackDisNum - NormalNum) * VipPrice;
        }
        else
        {
            allCost = BackDisNum * NormalGoldPrice;
        }
        if (BackType == 1)
        {
            if (VipNum != 0)
                labCost.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(531458), allCost, NormalGemPrice, VipPrice);
            else
                labCost.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(531459), allCost, NormalGemPrice);
        }
        else
            labCost.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(531457), allCost, NormalGoldPrice);
    }

    public void OnMySliderValueChange()
    {
        float v = sliNum.value;

        // Slider position is rounded to the nearest whole count. For example 0.55 with a maximum
        // of 5 gives 2.75+0.5, which floors to 3. It is then clamped to at least 1.
        int intNum = (int)(Mathf.Floor(v * BackMaxNum + 0.5f));
        if (intNum == BackDisNum)
            return;
        if (intNum < BackMinDisNum)
        {
            intNum = BackMinDisNum;
        }
        labNum.text = intNum.ToString();
        BackDisNum = intNum;
        ShowCostLab();
    }

    public void AddOne()
    {
        int iNum = BackDisNum + 1;
        if (iNum > BackMaxNum)
            iNum = BackMaxNum;
        if (iNum == BackDisNum)
            return;
        labNum.text = iNum.ToString();
        BackDisNum = iNum;
        sliNum.value = 1f*BackDisNum / (float)BackMaxNum;
        ShowCostLab();
    }

    public void SubOne()
    {
        int iNum = BackDisNum - 1;
        if (iNum < BackMinDisNum)
            iNum = BackMinDisNum;
        if (iNum == BackDisNum)
            return;
        labNum.text = iNum.ToString();
        BackDisNum = iNum;
        sliNum.value = 1f*BackDisNum / (float)BackMaxNum;
        ShowCostLab();
    }

    void _SendGetBack()
    {
        MSGC2S_RETRIEVE_GETREWARD msg = new MSGC2S_RETRIEVE_GETREWARD();
        msg.seqid = BackDateID;
        // The server message uses type 2 for gem buy-back and 1 for gold, which is the reverse of
        // BackType.
        if (BackType == 1)
            msg.type = 2;
        else
            msg.type = 1;
        msg.count = BackDisNum;

        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
    }

    void OnMessageEvent(MessageDisposType messageType, bool bCheck, EBtnType Event)
    {
        if (Event == EBtnType.OK)
        {
            switch (messageType)
            {
                case MessageDisposType.BackSlider:
                    {
                        // A ticked box stores a setting that skips this confirmation on later gem
                        // buy-backs.
                        if (bCheck)
                            LocalSetting.SetOnlineSetting(Key_GT, 1);		//以后不在弹窗提示
                        _SendGetBack();
                    }
                    break;
            }
        }
    }

    public void SendBackMsg()
    {
        if (BackType == 1)
        {
            // Either currency on its own must cover the whole cost to continue.
            if (GameCurrency.Coupons >= allCost || GameCurrency.Gem >= allCost)
            {
                if (LocalSetting.GetOnlineSetting(Key_GT) > 0)
                {
                    _SendGetBack();
                }
                else
                    UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.TipCanel,
                        string.Format(UnitySingleton<DataManager>.Instance.GetString(530524), allCost),
                        MessageDisposType.BackSlider, OnMessageEvent);
            }
            else
                UnitySingleton<UIManager>.Instance.ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex(52));
        }
        else
        {
            if (GameCurrency.Gold >= allCost)
                _SendGetBack();
            else
                UnitySingleton<UIManager>.Instance.ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex(51));
        }
    }
}
