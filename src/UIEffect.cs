using UnityEngine;
using ProtoBuf;
/// <summary>
/// 动画效果
/// </summary>
public class UIEffect : UIWindow
{
    private bool bInit = false;

    private UILabel label;

    private GameObject objEffect;

	private GameObject objFindWay;
	private GameObject objAutoFight;
	private UILabel labAutoFightExp;

    private Transform eParent;

    private HUDText sysBase;
    private UISprite spr;
    private GameObject move_Btn;
    private UILabel lab_Num;
    private GameObject vipIcon;

    private int eID=0;
    private Vector3 sPos;
    private float delayTime_effect;
    private float delayTime_lab;
    private float delayTime_screen;
    private GameObject objScreenEffect;

    private bool bLoading;
    private bool bShowLvUp;
    private bool bShowEffect;
    private bool bShowLab;
	private GameObject objGetHongBao;
	public static string OrgName = string.Empty;

    private int add_type = 0;
    private object add_data = null;

    private bool bMoveCool = false;
    private float moveCool = 2;
    private float oneSeconds = 1;

    /// <summary>
    /// Child lookups run once; every public entry point calls this first, so any of them may be the
    /// first call.
    /// </summary>
    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        label = transform.FindChild("Label_Tip").GetComponent<UILabel>();
        sysBase = transform.FindChild("sysBase").GetComponent<HUDText>();
        spr = transform.FindChild("Sprite").GetComponent<UISprite>();
        objFindWay = transform.FindChild("SprFindWay").gameObject;
		objAutoFight = transform.FindChild ("SprAutoFight").gameObject;
		labAutoFightExp = objAutoFight.transform.FindChild ("Lab_AutoExp").GetComponent<UILabel> ();

        eParent = transform.FindChild("effect");

        move_Btn = objFindWay.transform.FindChild("Move_Btn").gameObject;
        lab_Num = move_Btn.transform.FindChild("Lab_Num").GetComponent<UILabel>();
        vipIcon = move_Btn.transform.FindChild("Bg_Vip").gameObject;
		
		objGetHongBao = transform.FindChild ("Btn_WantOneHongBao").gameObject;
    }

    public override void InitUI()
    {
        Init();
        Show();
        base.InitUI();
    }

    public override void Show()
    {
        Init();

        label.text = string.Empty;

		if (UnitySingleton<DataManager>.Instance.bHaveOneHongBao) 
		{
			ShowBtnHongBao(true);
		}

        base.Show();
    }

	public void ShowBtnHongBao(bool bShow)
	{
		Init ();
		// Once the claim count reaches OtherSetting.MaxHongBao the button stays hidden and the
		// pending flag is cleared, whatever bShow asks.
		if (UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData ("getredpacketcount") >= OtherSetting.MaxHongBao) 
		{
			objGetHongBao.SetActive(false);
			UnitySingleton<DataManager>.Instance.bHaveOneHongBao = false;
		}
		else
		{
			objGetHongBao.SetActive(bShow);
		}
	}

	void GetOneHongBao()
	{
		UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_FAMILY_GETREDPACKET> ();

		// The count is read before the server answers, so the button hides on the claim that would
		// reach the cap (count at MaxHongBao - 1).
		if (UnitySingleton<PlayerManager>.Instance.MainPlayer.GetIntData ("getredpacketcount") >= OtherSetting.MaxHongBao - 1) 
		{
			objGetHongBao.SetActive(false);
		}
	}

    public override void Hide()
    {
        Init();

        // Destroy is deferred 0.1 s; children still exist during this frame, so the loop indexes
        // stay valid.
        for (int i = 0; i < eParent.childCount; i++)
        {
            Object.Destroy(eParent.GetChild(i).gameObject, 0.1f);
        }

        base.Hide();
    }

    // 显示特效
    public void ShowEffect(int effectID, Vector3 pos, float dTime, int addType = 0, object addData = null)
    {
        // While effect 194 is still loading, a request for 464 is remembered in bShowLvUp and
        // replayed from FixedUpdate once loading ends, instead of being dropped.
        if (eID == 194 && effectID == 464 && bLoading)
        {
            bShowLvUp = true;
            return;
        }

        // Repeating the effect already shown or loading does nothing, so its timer is not
        // restarted.
        if (eID == effectID)
        {
            return;
        }

        Show();

        sPos = pos;
        delayTime_effect = dTime;

        // Any previous effect is destroyed before the new one loads, so at most one effect
        // instance is tracked in objEffect.
        DestroyEffect();

        // While a load is in flight eID is left unchanged and no second load starts; position and
        // delay are still overwritten and apply to the pending load.
        if (!bLoading)
        {
            eID = effectID;
            LoadEffect(addType, addData);
        }
    }

    /// <summary>
    /// Plays a screen effect (WINDOWS_EFFECT: shake, mist or bounce) for time seconds: the
    /// layer's part named after the effect shows until then. para1 and para2 are the effect's own
    /// settings; nothing is drawn here, so they are kept unused.
    /// </summary>
    public void ShowScreenEffect(float time, int type, int para1, int para2)
    {
        Show();
        if (objScreenEffect != null)
            objScreenEffect.SetActive(false);
        objScreenEffect = transform.FindChild(((WINDOWS_EFFECT)type).ToString()).gameObject;
        objScreenEffect.SetActive(true);
        delayTime_screen = time;
    }

    // 显示文字
    public void ShowLabel(int stringID, Vector3 pos, float dTime)
    {
        Show();

        label.text = UnitySingleton<DataManager>.Instance.GetString(stringID);
        label.transform.localPosition = pos;
        delayTime_lab = dTime;

        label.transform.GetComponent<TweenScale>().ResetToBeginning();
        label.transform.GetComponent<TweenScale>().enabled = true;
        bShowLab = true;
    }

    /// <summary>
    /// 显示轨迹按钮
    /// </summary>
    /// <param name="bshow"></param>
	public void ShowFindWay(bool bshow)
    {
        // The path button is not shown while a script runs; hiding is still allowed.
        if (bshow && MyScriptController.startScript)
        { 
            return;
        }

        if (this == null)
        { return; }
        
        Show();

		// The auto-fight marker can only be switched off here, never on; the two markers are not
		// shown together.
		objAutoFight.SetActive (!bshow && objAutoFight.activeSelf);

        objFindWay.SetActive(bshow);

        // With VIP entry 101 the count label is blanked and the VIP icon shown instead of the
        // transfer-item count.
        lab_Num.text = MyVip.GetVipCountByIndex(101) > 0 ? string.Empty : UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(UnitySingleton<DataManager>.Instance.transferInfo.goodsName).ToString();
        vipIcon.SetActive(MyVip.GetVipCountByIndex(101) > 0);

        if (bshow) 
        {
            ShowMoveTo();
        }
        
    }

    /// <summary>
    /// 显示转移到当前操作的按钮
    /// </summary>
    void ShowMoveTo()
    {
        switch (SceneManager.CurServerSceneType)
        {
            case ServerSceneType.EMPTY:
            case ServerSceneType.REGIONAI_TYPE_FAMILY:
            case ServerSceneType.REGIONAI_TYPE_UNCHARTED:
                {
                    if (!string.IsNullOrEmpty(OrgName))
                    {
                        move_Btn.SetActive(true);
                    }
                    else
                    {
                        move_Btn.SetActive(false);
                    }
                }
                break;
            default:
                {
                    move_Btn.SetActive(false);
                    return;
                }
        }
            
    }
		
	/// <summary>
	/// 自动战斗标志
	/// </summary>
	public void ShowAutoFight(bool bshow)
	{
		if (bshow) 
		{ 
			if (MyScriptController.startScript || SceneManager.CurClientSceneType == ClientSceneType.SCENE_LOADING)
			{
				return;
			}
		}

		Show ();

		objFindWay.SetActive (false);

		objAutoFight.SetActive (bshow);
	}

	public void SetAutoFightExp(ulong exp, bool bShow)
	{
		// Before Init has run the exp label is not yet looked up, so the call is ignored.
		if (bInit) 
		{
			labAutoFightExp.gameObject.SetActive(bShow && exp != 0);
			labAutoFightExp.text = string.Format(UnitySingleton<DataManager>.Instance.GetString (500120), Helper.GetNumShowString (exp));
		}
	}

    // 显示任务提示信息
    public void ShowQuestNormalTip(string str)
    {
        Init();
        sysBase.Add(str,EMyColor.White, 0f, ShowHUDType.CENTER2, 20, spr);
    }

    public void LoadEffect(int addType, object addData)
    {
        // bLoading stays true until SetQuestEffect runs; ShowEffect relies on it to avoid
        // overlapping loads.
        bLoading = true;

        add_type = addType;
        add_data = addData;

        UnitySingleton<App>.Instance.StartCoroutine(AssetBundleManager.loader.LoadEffect(UnitySingleton<EffectManager>.Instance.GetEffectNameByID(eID), new LoadedHander(SetQuestEffect)));
    }

    private void SetQuestEffect(AssetBundleLoadAssetOperation request)
    {
        GameObject obj = request.GetAsset<GameObject>();
        if (obj != null)
        {
            objEffect = Object.Instantiate(obj) as GameObject;
            objEffect.transform.parent = eParent;
            objEffect.transform.localPosition = sPos;
            objEffect.transform.localScale = Vector3.one;
            objEffect.SetActive(true);

            bShowEffect = true;
        }

        // Cleared even when the asset failed to load, so later effects are not blocked.
        bLoading = false;
        add_type = 0;
        add_data = null;
    }
	
	void FixedUpdate()
	{
        if (bShowEffect)
        {
            // The effect lives for dTime seconds; resetting eID lets the same effect be shown
            // again.
            delayTime_effect -= Time.deltaTime;
            if (delayTime_effect < 0)
            {
                eID = 0;
                DestroyEffect();

                bShowEffect = false;
            }
        }

        if (objScreenEffect != null && objScreenEffect.activeSelf)
        {
            delayTime_screen -= Time.deltaTime;
            if (delayTime_screen <= 0)
            {
                objScreenEffect.SetActive(false);
            }
        }

        if (bShowLab)
        {
            delayTime_lab -= Time.deltaTime;
            if (delayTime_lab < 0)
            {
                label.text = string.Empty;

                bShowLab = false;
            }
        }

        if (bShowLvUp && !bLoading)
        {
            ShowEffect(464, new Vector3(0,270,0), 3);

            bShowLvUp = false;
        }

        // Transfer cooldown: moveCool counts 2 whole seconds using oneSeconds as a 1 s ticker, so
        // Move can transfer at most once per 2 s.
        if (bMoveCool)
        {
            oneSeconds -= Time.fixedDeltaTime;

            if (oneSeconds <= 0.01f)
            {
                oneSeconds = 1;
                moveCool--;
            }

            if (moveCool <= 0.01f)
            {
                moveCool = 2;

                bMoveCool = false;
            }
        }
	}

    public void DestroyEffect()
    {
        if (objEffect != null)
        {
            Object.Destroy(objEffect);
        }
    }

    public static void ClearData()
    {
        OrgName = string.Empty;
    }

    public void Move()
    {
        // A nonzero CarriageID blocks transfer and only shows message 150410.
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer.CarriageID != 0)
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 150410, MessageDisposType.NULL, null);
        }
        else if (!string.IsNullOrEmpty(OrgName))
        {
            PosItem posItem = UnitySingleton<DataManager>.Instance.GetMonsterPosInfo(OrgName);
            // Going to a type-101 map from a map of another type asks for confirmation first
            // instead of transferring directly.
            if (UnitySingleton<SceneManager>.Instance.GetMapType((int)posItem.mapid) == 101 && UnitySingleton<SceneManager>.Instance.GetMapType((int)SceneManager.CurMapID) != 101)
            {
                UnitySingleton<PlayerManager>.Instance.MainPlayer.tragetquest.SetTargetMap(posItem.mapid);

                string str = string.Format(UnitySingleton<DataManager>.Instance.GetString(150368), UnitySingleton<DataManager>.Instance.GetString( UnitySingleton<SceneManager>.Instance.GetMapName((int)posItem.mapid)));

                UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, str, MessageDisposType.EnterRoom, null);
            }
            else
            {
                if (!bMoveCool)
                {
                    TransferManager.Transfer_Quest(OrgName);
                    bMoveCool = true;
                }   
            }
        }
    }
    
}
