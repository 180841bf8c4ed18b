using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UILottery : UIWindow
{
    public static string Key_L = "Key_Lottery";

    private const int MaxItemNum = 4;

    private bool bInit;

    public static bool canLottery = true;

    private UILabel labReward;

    private UILabel labPrice;

    private UISprite sprIcon;

    private GameObject UIBox;

    private UILotteryRecord uiRecord;

    private GameObject box1;

    private GameObject box2;

    private GameObject UIGoods;

    private GameObject effectFly;

    private GameObject objEnd;

    private Item_lotteryReward item_one = new Item_lotteryReward();

    private Item_lotteryReward[] item_ten = new Item_lotteryReward[10];

    private TweenScale ts_one = new TweenScale();

    private TweenScale[] ts_ten = new TweenScale[10];

    private ParticleSystem effect_one = new ParticleSystem();

    private ParticleSystem[] effect_ten = new ParticleSystem[10];

    private GameObject goodsList;

    private UILabel labSeq;

    private TweenPosition tp;

    private List<LotteryReward> rewardList = new List<LotteryReward>();

    private List<TotemLoResult> TotemRewardList = new List<TotemLoResult>();

    private float updatetime = 0.6f;

    private GameObject objNomalLo;

    private GameObject objTotemLo;

    private Transform tranCheck;

    public static int checkType;

    public static LotteryType wantShowType;

    private LotteryType showType;

    public static int number;

    public static int priceType;

    public static int price;

    private bool startEffet;

    private bool finish;

    private bool bAgain;

    public UIAtlas atlaGood;

    public UIAtlas atlaTotem;

    private UILabel labTotemYJ;

    private UILabel labEquipJF;

    private int index;

    private UILabel labEquipOneCost;

    private UILabel labEquipTenCost;

    private int equipOCost;

    private int equipTCost;

    private List<EquipLoR> showList = new List<EquipLoR>();

    private UIScrollView panelView;

    private UIMyWrapContent myWrap;

    private SpringPanel springP;

    private Item_Lo_Equip[] items = new Item_Lo_Equip[4];

    public static MSGS2C_TOTEM_LOTTERY totemMsg;

    private UILabel labTotemFreeTime;

    private UILabel labTotemOneCost;

    private UILabel labTotemTenCost;

    private GameObject objTotemFRed;

    private bool bTotemOneFree;

    private bool bTotemTimeGO;

    private string strTimeBase;

    private int NextFreeTime;

    private int totemOCost;

    private int totemTCost;

    private float useTime = 1f;

    public static bool RedTip;

    private static bool lotteryTotemRed;

    private static int lotteryEquipNum;

    private void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        objNomalLo = base.transform.FindChild("ObjNormal").gameObject;
        tranCheck = base.transform.FindChild("BtnList/Checkmark");
        labReward = base.transform.FindChild("UIGoods/" + "Lab_Reward").GetComponent<UILabel>();
        labPrice = base.transform.FindChild("UIGoods/" + "End/" + "Lab_Price").GetComponent<UILabel>();
        sprIcon = base.transform.FindChild("UIGoods/" + "End/" + "Icon").GetComponent<UISprite>();
        labTotemYJ = base.transform.FindChild("UIGoods/" + "Lab_TotemYJ").GetComponent<UILabel>();
        labEquipJF = base.transform.FindChild("UIGoods/" + "Lab_EquipJF").GetComponent<UILabel>();
        uiRecord = base.transform.FindChild("UIRecord").GetComponent<UILotteryRecord>();
        UIGoods = base.transform.FindChild("UIGoods").gameObject;
        UIBox = base.transform.FindChild("UIBox").gameObject;
        box1 = base.transform.FindChild("chest_small").gameObject;
        box2 = base.transform.FindChild("chest_epic").gameObject;
        objEnd = base.transform.FindChild("UIGoods/" + "End").gameObject;
        effectFly = base.transform.FindChild("UIGoods/" + "effect").gameObject;
        goodsList = base.transform.FindChild("UIGoods/" + "GoodsList").gameObject;
        labSeq = UIGoods.transform.FindChild("Lab_Seq").GetComponent<UILabel>();
        tp = goodsList.GetComponent<TweenPosition>();
        item_one = base.transform.FindChild("UIGoods/GoodsList/Item_Goods10").GetComponent<Item_lotteryReward>();
        ts_one = item_one.GetComponent<TweenScale>();
        effect_one = item_one.transform.FindChild("effect").GetComponent<ParticleSystem>();
        for (int i = 0; i < 10; i++)
        {
            item_ten[i] = base.transform.FindChild("UIGoods/GoodsList/Item_Goods" + i).GetComponent<Item_lotteryReward>();
            ts_ten[i] = item_ten[i].GetComponent<TweenScale>();
            effect_ten[i] = item_ten[i].transform.FindChild("effect").GetComponent<ParticleSystem>();
        }
        base.transform.FindChild("BtnList/BtnTotemLoterry/Lock").gameObject.SetActive(!UnitySingleton<DataManager>.Instance.FunctionCanUse(41, false));
        objTotemLo = base.transform.FindChild("ObjTotem").gameObject;
        objTotemFRed = objTotemLo.transform.FindChild("Item_Lottery1/Btn_Ten/RedT").gameObject;
        labTotemFreeTime = objTotemLo.transform.FindChild("Item_Lottery1/Lab_Time").GetComponent<UILabel>();
        labTotemOneCost = objTotemLo.transform.FindChild("Item_Lottery1/Lab_Num2").GetComponent<UILabel>();
        labTotemTenCost = objTotemLo.transform.FindChild("Item_Lottery2/Lab_Num2").GetComponent<UILabel>();
        labEquipOneCost = objNomalLo.transform.FindChild("Item_Lottery1/Lab_Num2").GetComponent<UILabel>();
        labEquipTenCost = objNomalLo.transform.FindChild("Item_Lottery2/Lab_Num2").GetComponent<UILabel>();
        panelView = objNomalLo.transform.FindChild("PanelJP").GetComponent<UIScrollView>();
        myWrap = panelView.GetComponent<UIMyWrapContent>();
        myWrap.InitThis();
        myWrap.onInitializeItem = OnInitializeItem;
        springP = panelView.GetComponent<SpringPanel>();
        for (int j = 0; j < 4; j++)
        {
            items[j] = myWrap.transform.FindChild("Item_LotterZS" + (j + 1)).GetComponent<Item_Lo_Equip>();
        }
    }

    public override void InitUI()
    {
        Init();
        base.InitUI();
    }

    public override void Show()
    {
        base.Show();
        canLottery = true;
        bAgain = false;
        // wantShowType is a one-shot request from outside the window. It is cleared after use, so
        // the next Show falls back to equipment.
        if (wantShowType == LotteryType.NULL_LOTTERY)
        {
            ShowUIByType(LotteryType.EQUIP_LOTTERY);
        }
        else
        {
            ShowUIByType(wantShowType);
            wantShowType = LotteryType.NULL_LOTTERY;
        }
        CheckLottery();
        ShowRed();
        StartCoroutine(InitEffect());
    }

    /// <summary>
    /// Reparents both chests to UIBox a short time after showing and places them at fixed depths.
    /// The two chests use different z values (-475 and -502).
    /// </summary>
    private IEnumerator InitEffect()
    {
        yield return new WaitForSeconds(0.1f);
        box1.transform.parent = UIBox.transform;
        box2.transform.parent = UIBox.transform;
        box1.transform.localPosition = new Vector3(0f, -120f, -475f);
        box2.transform.localPosition = new Vector3(0f, -120f, -502f);
    }

    /// <summary>
    /// Init is guarded by bInit, so calling it here makes sure the references exist even if the
    /// result arrives before InitUI.
    /// </summary>
    public void Reward(MSGS2C_MISC_LOTTERY info)
    {
        Init();
        labTotemYJ.gameObject.SetActive(false);
        labEquipJF.gameObject.SetActive(true);
        labEquipJF.text = info.credit.ToString();
        labSeq.gameObject.SetActive(false);

        // Blocks new draws and the Again button until ShowEnd sets canLottery back to true.
        canLottery = false;
        CheckLottery();
        ShowRed();

        rewardList.Clear();
        if (info.num == 1)
        {
            rewardList.Add(info.data[0]);
            OpenChuanSongMen(1);
        }
        else if (info.num == 10)
        {
            for (int i = 0; i < info.num; i++)
            {
                rewardList.Add(info.data[i]);
            }
            // Moves the first of the ten rewards to a random slot so it isn't always shown first.
            // Range(0, 9) gives 0 to 8. After the insert and the RemoveAt(0), the copied reward
            // ends at index max(0, k-1), so somewhere from 0 to 7. For example, k = 3 turns
            // [a,b,c,a,d,…] into [b,c,a,d,…].
            rewardList.Insert(UnityEngine.Random.Range(0, 9), rewardList[0]);
            rewardList.RemoveAt(0);
            OpenChuanSongMen(2);
        }
    }

    public void Reward(MSGS2C_TOTEM_LOTTERY info)
    {
        Init();
        canLottery = false;
        CheckLottery();
        ShowRed();
        TotemRewardList.Clear();
        labEquipJF.gameObject.SetActive(false);
        labTotemYJ.gameObject.SetActive(true);
        labTotemYJ.text = info.suipian.ToString();
        // Only counts above 2 take the ten-card path, and only exactly 1 takes the single path. A
        // count of 0 or 2 starts no animation and leaves canLottery false.
        if (info.rewar.Count > 2)
        {
            for (int i = 0; i < info.rewar.Count; i++)
            {
                TotemRewardList.Add(info.rewar[i]);
            }
            // Same shuffle as the equipment ten-draw. The first totem reward ends at index 0 to 7,
            // and the count is unchanged.
            TotemRewardList.Insert(UnityEngine.Random.Range(0, 9), TotemRewardList[0]);
            TotemRewardList.RemoveAt(0);
            OpenChuanSongMen(2);
        }
        else if (info.rewar.Count == 1)
        {
            TotemRewardList.Add(info.rewar[0]);
            OpenChuanSongMen(1);
        }
    }

    private void OpenChuanSongMen(int type)
    {
        // A repeat draw from the result screen skips the chest. It slides the goods list in again
        // and starts the first card sooner.
        if (bAgain)
        {
            finish = false;
            index = 0;
            updatetime = 0.2f;
            tp.ResetToBeginning();
            tp.PlayForward();
            effectFly.SetActive(true);
            startEffet = true;
        }
        else
        {
            UnitySingleton<SoundManager>.Instance.PlaySound(2031, false);
            UIBox.SetActive(true);
            box2.SetActive(false);
            box1.SetActive(false);
            // Price type 52 shows the epic chest. Every draw method here sets 52, so box1 only
            // appears if priceType was set elsewhere.
            if (priceType == 52)
            {
                box2.SetActive(true);
            }
            else
            {
                box1.SetActive(true);
            }
            finish = false;
            startEffet = true;
            index = 0;
            updatetime = 2.8f;
        }
    }

    private void CardFly()
    {
        // The first tick fills and shows the goods panel before any card is revealed. After that,
        // each tick reveals one card.
        if (index == 0)
        {
            ShowGoods();
        }
        // A single draw reaches this test with index 11 after its one card. The first tick sets
        // index to 10 and then 11, which is at least Count 1, so the next tick ends the run.
        if ((index >= rewardList.Count && showType == LotteryType.EQUIP_LOTTERY) || (index >= TotemRewardList.Count && showType == LotteryType.TOTEM_LOTTERY))
        {
            finish = true;
            ShowEnd();
            startEffet = false;
        }
        else
        {
            // Single draws use the separate item_one slot. Adding 10 makes Fly receive id 10, and
            // Fly treats any id of 10 or more as item_one.
            if ((rewardList.Count == 1 && showType == LotteryType.EQUIP_LOTTERY) || (TotemRewardList.Count == 1 && showType == LotteryType.TOTEM_LOTTERY))
            {
                item_one.DoEffect();
                index += 10;
            }
            else
            {
                // index is always below the list count here, so for ten draws it stays within 0 to
                // 9 of item_ten.
                item_ten[index].DoEffect();
            }
            index++;
            StartCoroutine(Fly(index - 1));
        }
    }

    private IEnumerator Fly(int id)
    {
        // Keeps the tick loop running while the delayed reveal is pending.
        startEffet = true;
        yield return new WaitForSeconds(0.1f);
        yield return new WaitForSeconds(0.05f);
        if (id < 10)
        {
            item_ten[id].gameObject.SetActive(true);
            ts_ten[id].ResetToBeginning();
            ts_ten[id].enabled = true;
            effect_ten[id].Play();
        }
        else
        {
            item_one.gameObject.SetActive(true);
            ts_one.ResetToBeginning();
            ts_one.enabled = true;
            effect_one.Play();
        }
    }

    private void CardFly(int id)
    {
        Vector3 start = default(Vector3);
        if (id < 10)
        {
            start = item_ten[id].transform.localPosition;
        }
        else
        {
            start = item_one.transform.localPosition;
        }
    }

    private void ShowGoods()
    {
        tp.enabled = false;
        goodsList.transform.localPosition = new Vector3(0f, -34f, 0f);
        objEnd.SetActive(false);
        UIBox.SetActive(false);
        effectFly.SetActive(false);
        UIGoods.SetActive(true);
        labReward.text = string.Empty;
        item_one.gameObject.SetActive(false);
        for (int i = 0; i < 10; i++)
        {
            item_ten[i].gameObject.SetActive(false);
        }
        if (showType != LotteryType.TOTEM_LOTTERY)
        {
            if (rewardList.Count == 1)
            {
                item_one.SetData(rewardList[0], atlaGood);
            }
            else
            {
                for (int k = 0; k < rewardList.Count; k++)
                {
                    item_ten[k].SetData(rewardList[k], atlaGood);
                }
            }
            return;
        }
        if (TotemRewardList.Count == 1)
        {
            labSeq.gameObject.SetActive(true);
            labSeq.text = labTotemFreeTime.text;
            item_one.SetData(TotemRewardList[0], atlaTotem);
            return;
        }
        labSeq.gameObject.SetActive(false);
        for (int j = 0; j < TotemRewardList.Count; j++)
        {
            item_ten[j].SetData(TotemRewardList[j], atlaTotem);
        }
    }

    private void ShowEnd()
    {
        canLottery = true;
        objEnd.SetActive(true);
        labPrice.text = price.ToString();
        sprIcon.spriteName = GameCurrency.GetCurrencyIcon(priceType);
    }

    private void FixedUpdate()
    {
        if (startEffet)
        {
            // Time.deltaTime inside FixedUpdate returns the fixed step. The chest opening waits
            // 2.8 s, a repeat draw waits 0.2 s, and each card after that comes 0.15 s apart. Ten
            // cards therefore take about 2.8 + 10 × 0.15 s.
            updatetime -= Time.deltaTime;
            if (updatetime < 0f)
            {
                updatetime = 0.15f;
                CardFly();
            }
        }
        // Runs on every fixed step, even when no animation is playing, so a stored totem result
        // and the free-draw countdown are always picked up.
        UpdateTotemInfo();
    }

    private void ShowUIByType(LotteryType lt)
    {
        // Switching to the tab that is already shown does nothing. This keeps a result screen that
        // is open from being hidden.
        if (showType != lt)
        {
            UIGoods.SetActive(false);
            UIBox.SetActive(false);
            CloseCurUI();
            showType = lt;
            // Moves the tab checkmark 100 units down for each step of the enum value above 1.
            tranCheck.localPosition = new Vector3(0f, -100 * ((int) lt - 1));
            switch (showType)
            {
                case LotteryType.EQUIP_LOTTERY:
                {
                    ShowEquip();
                    objNomalLo.SetActive(true);
                   
                    break;
                }
                case LotteryType.TOTEM_LOTTERY:
                {
                    ShowTotem();
                    objTotemLo.SetActive(true);
                    
                    break;
                }
            }
        }
    }

    private void CloseCurUI()
    {
        switch (showType)
        {
            case LotteryType.EQUIP_LOTTERY:
            {
                objNomalLo.SetActive(false);
                
                break;
            }
            case LotteryType.TOTEM_LOTTERY:
            {
                objTotemLo.SetActive(false);
                
                break;
            }
        }
    }

    public void _OnClick(string name)
    {
        switch (name)
        {
            case "BtnEquipLottery":
            {
                ShowUIByType(LotteryType.EQUIP_LOTTERY);
               
                break;
            }
            case "BtnTotemLoterry":
            {
                if (UnitySingleton<DataManager>.Instance.FunctionCanUse(41, true))
                {
                    ShowUIByType(LotteryType.TOTEM_LOTTERY);
                }
                
                break;
            }
            case "Btn_Close":
            {
                base.Hide();
                
                break;
            }
            case "Btn_CloseUI":
            {
                // The result panel can only be closed after the last card is revealed.
                if (finish)
                {
                    bAgain = false;
                    canLottery = true;
                    UIGoods.SetActive(false);
                }
                
                break;
            }
            case "Btn_Again":
            {
                if (!canLottery)
                {
                    return;
                }
                bool sent = false;
                if (showType == LotteryType.TOTEM_LOTTERY)
                {
                    if (number == 1)
                    {
                        sent = TrySendOneTotem();
                    }
                    else if (number == 10)
                    {
                        sent = TrySendTenTotem();
                    }
                }
                else if (showType == LotteryType.EQUIP_LOTTERY)
                {
                    if (number == 1)
                    {
                        sent = TrySendOneEquip();
                    }
                    else if (number == 10)
                    {
                        sent = TrySendTenEquip();
                    }
                }
                // Only a draw sent waits for its result; one refused for lack of gems leaves the
                // window as it was.
                if (sent)
                {
                    bAgain = true;
                    canLottery = false;
                }
               
                break;
            }
            case "Btn_Record":
            {
                // The record and shop buttons are ignored while cards are still animating.
                if (startEffet)
                {
                    return;
                }
                uiRecord.Show();
                UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_MISC_LOTTERY_RECORD>();
               
                break;
            }
            case "Btn_shop":
            {
                if (!startEffet)
                {
                    MSGC2S_SHOPOPEN mSG = new MSGC2S_SHOPOPEN();
                    mSG.nShopID = 1;
                    UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(mSG));
                    UIManager.SetUIReOpenData(UI_ID_NAME.UILottery, UI_ID_NAME.UIShop, null);
                    Hide();
                }
                
                break;
            }
            case "Btn_return":
            {
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIGenie);
                Hide();
                
                break;
            }
            case "Btn_CloseRecord":
            {
                uiRecord.Hide();
                
                break;
            }
            case "ObjHelp":
            {
                if (showType == LotteryType.EQUIP_LOTTERY)
                {
                    UnitySingleton<UIManager>.Instance.ShowHelp(90733, 100242, NGUIText.Alignment.Left);
                }
                else
                {
                    UnitySingleton<UIManager>.Instance.ShowHelp(500135, 100242, NGUIText.Alignment.Left);
                }
                
                break;
            }
        }
    }

    private void ShowUIListData()
    {
        // With more than 4 entries the wrap content recycles the 4 item objects across the indices
        // 0 to Count-1. With 4 or fewer, the unused slots are hidden instead.
        if (showList.Count > 4)
        {
            myWrap.minIndex = 0;
            myWrap.maxIndex = showList.Count - 1;
            for (int k = 0; k < 4; k++)
            {
                items[k].gameObject.SetActive(true);
                items[k].SetData(showList[k].myGoodIndex);
                items[k].transform.localPosition = new Vector3(myWrap.itemSize * k, 0f, 0f);
            }
            panelView.ResetPosition();
        }
        else
        {
            myWrap.maxIndex = showList.Count - 1;
            for (int j = 0; j < 4; j++)
            {
                items[j].transform.localPosition = new Vector3(myWrap.itemSize * j, 0f, 0f);
                // For example, 2 entries show items 0 and 1 and hide items 2 and 3.
                if (j >= showList.Count)
                {
                    items[j].Hide();
                }
                else
                {
                    items[j].SetData(showList[j].myGoodIndex);
                }
            }
            panelView.ResetPosition();
        }
    }

    private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        // Item objects are named Item_LotterZS1 to 4. The numeric suffix minus one gives their
        // slot in items. A negative realIndex means the slot is outside the list and is hidden.
        if (showList.Count >= 5 && bInit && go.name.StartsWith("Item_LotterZS"))
        {
            int temp = 0;
            int.TryParse(go.name.Replace("Item_LotterZS", string.Empty), out temp);
            if (realIndex < 0)
            {
                items[temp - 1].gameObject.SetActive(false);
            }
            else
            {
                items[temp - 1].SetData(showList[realIndex].myGoodIndex);
            }
        }
    }

    public void ShowEquip()
    {
        equipOCost = UnitySingleton<DataManager>.Instance.lotteryConfig.eli.EquipOneCost;
        equipTCost = UnitySingleton<DataManager>.Instance.lotteryConfig.eli.EquipTenCost;
        showList = UnitySingleton<DataManager>.Instance.lotteryConfig.eli.elr;
        labEquipOneCost.text = equipOCost.ToString();
        labEquipTenCost.text = equipTCost.ToString();
        ShowUIListData();
    }

    public bool TrySendOneEquip()
    {
        if (!canLottery)
        {
            return false;
        }
        // Compares against gems only locally. The result comes back through Reward.
        if (equipOCost <= GameCurrency.Gem)
        {
            MSGC2S_MISC_LOTTERY mSG = new MSGC2S_MISC_LOTTERY();
            mSG.type = 4;
            mSG.consflag = 0;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(mSG));
            price = equipOCost;
            priceType = 52;
            number = 1;
            return true;
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex(52), 0);
            return false;
        }
    }

    public bool TrySendTenEquip()
    {
        if (!canLottery)
        {
            return false;
        }
        if (equipTCost <= GameCurrency.Gem)
        {
            MSGC2S_MISC_LOTTERY mSG = new MSGC2S_MISC_LOTTERY();
            mSG.type = 4;
            mSG.consflag = 1;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(mSG));
            price = equipTCost;
            priceType = 52;
            number = 10;
            return true;
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex(52), 0);
            return false;
        }
    }

    public void ShowTotem()
    {
        int time = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("LotteryRune");
        totemOCost = UnitySingleton<DataManager>.Instance.lotteryConfig.tli.TotemOneCost;
        totemTCost = UnitySingleton<DataManager>.Instance.lotteryConfig.tli.TotemTenCost;
        labTotemTenCost.text = totemTCost.ToString();
        strTimeBase = UnitySingleton<DataManager>.Instance.GetString(500049);
        // LotteryRune holds the server time in seconds when the next free totem draw becomes
        // available. When the current time has reached it, the single draw costs 0.
        bTotemOneFree = Global.ServerTimeForSecond >= time;
        objTotemFRed.SetActive(bTotemOneFree);
        if (Global.ServerTimeForSecond >= time)
        {
            bTotemTimeGO = false;
            // While a single totem result is on screen, labSeq copies the free-time label. This
            // happens before that label is replaced by the available text.
            if (labSeq.gameObject.activeSelf)
            {
                labSeq.text = labTotemFreeTime.text;
            }
            labTotemFreeTime.text = UnitySingleton<DataManager>.Instance.GetString(101707);
            labTotemOneCost.text = "0";
        }
        else
        {
            bTotemTimeGO = true;
            labTotemOneCost.text = totemOCost.ToString();
            // Seconds left until the free draw. UpdateTotemInfo counts this down once per second.
            NextFreeTime = (int)(time - Global.ServerTimeForSecond);
            labTotemFreeTime.text = string.Format(strTimeBase, Helper.GetTimeShowAll(NextFreeTime));
        }
    }

    private void ShowTotemR()
    {
        // totemMsg is stored by other code and consumed here on the next fixed step. Clearing it
        // makes sure each result is shown only once.
        if (totemMsg != null)
        {
            ShowTotem();
            Reward(totemMsg);
            totemMsg = null;
        }
    }

    private void UpdateTotemInfo()
    {
        ShowTotemR();
        if (showType == LotteryType.TOTEM_LOTTERY && bTotemTimeGO)
        {
            // Counts fixed steps up to about one second. The 0.01 margin absorbs rounding in the
            // repeated subtraction.
            useTime -= Time.fixedDeltaTime;
            if (useTime <= 0.01f)
            {
                NextFreeTime--;
                useTime = 1f;
                labTotemFreeTime.text = string.Format(strTimeBase, Helper.GetTimeShowAll(NextFreeTime));
                if (labSeq.gameObject.activeSelf)
                {
                    labSeq.text = labTotemFreeTime.text;
                }
                // When the countdown ends, ShowTotem is run again so the single draw shows as free
                // and the red mark turns on.
                if (NextFreeTime <= 0)
                {
                    ShowTotem();
                    bTotemTimeGO = false;
                }
            }
        }
    }

    public bool TrySendOneTotem()
    {
        if (!canLottery)
        {
            return false;
        }
        // A free draw skips the gem check. The free flag is cleared as soon as the request is
        // sent, so a second click is charged.
        if (bTotemOneFree || totemOCost <= GameCurrency.Gem)
        {
            MSGC2S_RUNE_LOTTERY mSG = new MSGC2S_RUNE_LOTTERY();
            mSG.nType = 0;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(mSG));
            price = totemOCost;
            bTotemOneFree = false;
            priceType = 52;
            number = 1;
            return true;
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex(52), 0);
            return false;
        }
    }

    public bool TrySendTenTotem()
    {
        if (!canLottery)
        {
            return false;
        }
        if (totemTCost <= GameCurrency.Gem)
        {
            MSGC2S_RUNE_LOTTERY mSG = new MSGC2S_RUNE_LOTTERY();
            mSG.nType = 1;
            UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(mSG));
            price = totemTCost;
            priceType = 52;
            number = 10;
            return true;
        }
        else
        {
            UnitySingleton<UIManager>.Instance.ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex(52), 0);
            return false;
        }
    }

    /// <summary>
    /// Returns false and leaves RedTip unchanged while function 41 is locked. lotteryEquipNum is
    /// reset to 0 here, so the equipment red mark shows only if another step raises it.
    /// </summary>
    public static bool CheckLottery()
    {
        lotteryTotemRed = false;
        if (UnitySingleton<DataManager>.Instance.FunctionCanUse(41, false))
        {
            lotteryEquipNum = 0;
            int time = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData("LotteryRune");
            lotteryTotemRed = Global.ServerTimeForSecond >= time;
            bool flag = lotteryTotemRed || lotteryEquipNum > 0;
            RedTip = flag;
            return flag;
        }
        return false;
    }

    private void ShowRed()
    {
        base.transform.FindChild("BtnList/BtnTotemLoterry/Icon_red").gameObject.SetActive(lotteryTotemRed);
        base.transform.FindChild("BtnList/BtnEquipLottery/Icon_red").gameObject.SetActive(lotteryEquipNum > 0);
    }
}

public class UILotteryRecord : MonoBehaviour
{
    private bool bInit;

    private GameObject objTip;

    private Transform sprList;

    private Item_LotteryRecord[] itemRecord = new Item_LotteryRecord[10];

    private UISprite[] sprPages = new UISprite[5];

    private List<LotteryRecord> dataList = new List<LotteryRecord>();

    private int maxPage = 5;

    private int maxNum = 10;

    private int curPage;

    private static bool bPageUp;

    private static bool updatePage;

    public static bool updateDate;

    public static MSGS2C_MISC_LOTTERY_LOG record;

    private void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        objTip = base.transform.FindChild("_LabelTip").gameObject;
        sprList = base.transform.FindChild("SprList");
        for (int i = 0; i < 5; i++)
        {
            sprPages[i] = base.transform.FindChild("SprList/sprPage" + (i + 1)).GetComponent<UISprite>();
        }
        for (int j = 0; j < 10; j++)
        {
            itemRecord[j] = base.transform.FindChild("Panel/_LabelTip" + j).GetComponent<Item_LotteryRecord>();
        }
    }

    public void Show()
    {
        Init();
        InitData();
        base.gameObject.SetActive(true);
    }

    private void InitData()
    {
        for (int i = 0; i < maxNum; i++)
        {
            itemRecord[i].ShowEmpty();
        }
        curPage = 1;
        // maxPage is 0 until data arrives, so no page dots are shown and page changes have nothing
        // to step through.
        maxPage = 0;
        SetPageSpr();
    }

    public void Hide()
    {
        base.gameObject.SetActive(false);
    }

    private void UpdateData()
    {
        if (record == null)
        {
            return;
        }
        // With no records only the tip is shown. The rows keep the empty state set by InitData.
        if (record.num == 0)
        {
            objTip.SetActive(true);
            return;
        }
        objTip.SetActive(false);
        dataList.Clear();
        // Copies the records in reverse so the last entry received is listed first.
        for (int i = record.num - 1; i >= 0; i--)
        {
            dataList.Add(record.data[i]);
        }
        // One page per 10 records, rounded up. For example, 25 records give 3 pages and 10 records
        // give 1.
        maxPage = (record.num - 1) / 10 + 1;
        SetPageSpr();
        ShowPage();
    }

    private void ShowPage()
    {
        // Page 1 shows entries 0 to 9 and page 2 shows entries 10 to 19. Rows past the end of the
        // list are shown empty.
        int start = (curPage - 1) * maxNum;
        for (int i = 0; i < maxNum; i++)
        {
            if (dataList.Count > start + i)
            {
                itemRecord[i].ShowData(dataList[start + i]);
            }
            else
            {
                itemRecord[i].ShowEmpty();
            }
        }
    }

    /// <summary>
    /// Only stores the request. PageChange applies it on the next FixedUpdate of the open record
    /// window.
    /// </summary>
    public static void changePage(bool bUp)
    {
        bPageUp = bUp;
        updatePage = true;
    }

    private void PageChange(bool bPageUp)
    {
        // bPageUp = true goes to the previous page and false goes to the next. Going past either
        // end wraps around.
        curPage += ((!bPageUp) ? 1 : -1);
        if (curPage > maxPage)
        {
            curPage = 1;
        }
        else if (curPage <= 0)
        {
            curPage = maxPage;
        }
        SetPageSpr();
        ShowPage();
    }

    private void SetPageSpr()
    {
        // Centres the page dots. Each extra page shifts the row 20 units left, so 3 pages give x =
        // 55.
        sprList.localPosition = new Vector3(115 - 20 * maxPage, 0f, 0f);
        for (int l = 0; l < 5; l++)
        {
            // At most 5 dots exist. More than 50 records would give page numbers with no matching
            // dot.
            sprPages[l].gameObject.SetActive(l <= maxPage - 1);
        }
        for (int j = 0; j < 5; j++)
        {
            if (j + 1 != curPage)
            {
                sprPages[j].spriteName = "server_State03";
            }
            else
            {
                sprPages[j].spriteName = "server_State00";
            }
        }
    }

    /// <summary>
    /// updateDate is a static flag raised elsewhere when record is filled. It is handled here once
    /// and then cleared.
    /// </summary>
    private void FixedUpdate()
    {
        if (updateDate)
        {
            updateDate = false;
            UpdateData();
        }
        if (updatePage)
        {
            updatePage = false;
            PageChange(bPageUp);
        }
    }
}
