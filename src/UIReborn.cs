using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
using System.Text;
using Client;

public class UIReborn : UIWindow
{
    private bool canReborn_place = true;

    bool bInit = false;
    UILabel Lab_Place_;
    UILabel Label_PeaceTitle;
    UILabel Lab_Peace_;
    GameObject objBtn;
    GameObject ObjFunction;
    GameObject ObjFreeReb;
    GameObject ObjOutFuben;


    //复活倒计时
    UILabel labCDT;
    float updatetime = 1;
    //重生倒计时
    UILabel labOutTip;

    bool bFuBenCDT = false;
    int fuBenCDT = 0;
    float updatetimeFuben = 1;
    int outFuBen = 0;
    bool bOutFuben = false;

    bool canAutoReborn = false;
    int autoRebornTime = 5;

    void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;
        ObjFunction = transform.FindChild("Function").gameObject;
        ObjFreeReb = transform.FindChild("FreeReb").gameObject;
        ObjOutFuben = transform.FindChild("OutFuben").gameObject;
        labOutTip = ObjOutFuben.transform.FindChild("Btn_OutFuben/LabDes").GetComponent<UILabel>();
        labCDT = ObjFreeReb.transform.FindChild("labCDT").GetComponent<UILabel>();


        Lab_Place_ = transform.FindChild("Function/Lab_Place_").GetComponent<UILabel>();
        Lab_Peace_ = transform.FindChild("Function/Lab_Peace_").GetComponent<UILabel>();
        Label_PeaceTitle = transform.FindChild("Function/Label_peace").GetComponent<UILabel>();
        objBtn = transform.FindChild("Function/Btn_Place").gameObject;
    }

    public override void InitUI()
    {
        Init();
        base.InitUI();
    }

    /// <summary>
    /// Death screen. Listed dungeon types either force an exit after 10 seconds or auto-revive
    /// after 5, based on the map's revive type. Other scenes offer revive choices from the message
    /// flags.
    /// </summary>
    public void ShowReborn(MSGS2C_RELIVE_INFO msg)
    {
        String killName = string.Empty;
        switch ((ObjectType)msg.nKillerType)
        {
            case ObjectType.NTYPE_PLAYER://杀手是玩家
            case ObjectType.NTYPE_AI_PLAYER:
             // The name of a player, AI player or building killer comes straight from the message.
             // Other killer types leave the name empty.
             case ObjectType.NTYPE_BUILD:        killName = msg.szKillerName;        break;
            case ObjectType.NTYPE_MONSTER://杀手是怪
                killName = UnitySingleton<DataManager>.Instance.GetMonsterDisName(msg.nKillerID);
                break;
        }
        transform.FindChild("Lab_Name").GetComponent<UILabel>().text = MyColor.GetColor(killName, EMyColor.Red);
        canReborn_place = false;
        canAutoReborn = false;

        if (SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_NORMALCOPY
            || SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_FVE
            || SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_MAGICPORTAL
            || SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_LOADBALANCE
            || SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_DIMEN
            || SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_SPECIALCOPY
            || SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_FAMILY)
        {
            //强制退出类的副本
            if (UnitySingleton<SceneManager>.Instance.GetReviveTypeByID((int)SceneManager.CurMapID) == 0)
            {
                ObjFunction.SetActive(false);
                ObjFreeReb.SetActive(false);
                ObjOutFuben.SetActive(true);

                outFuBen = 10;
                labOutTip.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(531276), outFuBen);
                bOutFuben = true;
            }
            else
            {
                //自动复活
                canReborn_place = true;
                fuBenCDT = 5;
                labCDT.text = fuBenCDT.ToString();
                ObjFunction.SetActive(false);
                ObjFreeReb.SetActive(true);
                ObjOutFuben.SetActive(false);
                bFuBenCDT = true;
            }
        }
        else
        {
            canAutoReborn = false;
            if (msg.ucCanCurPosRelive == 1) //是否能原地复活 1能 0不能
            {
                canReborn_place = true;
                transform.FindChild("Function/Btn_Place/Background").GetComponent<UISprite>().spriteName = "button_24";
                Lab_Place_.text = UnitySingleton<DataManager>.Instance.GetString(90153);
                if (msg.reliveGem == 0)
                {
                    if (LOG.LogError)
                        UnityEngine.Debug.LogError("比例错误，不能为0");   //比例错误，不能为0
                    // A zero cost is replaced by int.MaxValue so no currency check can pass, and
                    // the button is hidden.
                    msg.reliveGem = int.MaxValue;
                    objBtn.SetActive(false);
                }
                else
                {
                    objBtn.SetActive(true);
                }

                Lab_Place_.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(90214), msg.reliveGem) + "\n";

                // On-the-spot revive is blocked only when both gems and coupons are under the
                // cost. Either currency can cover it.
                if (GameCurrency.Gem < msg.reliveGem && GameCurrency.Coupons < msg.reliveGem)
                {
                    canReborn_place = false;
                    transform.FindChild("Function/Btn_Place/Background").GetComponent<UISprite>().spriteName = "button_26";
                    Lab_Place_.text += UnitySingleton<DataManager>.Instance.GetString(90169);
                }
                else
                {
                    canAutoReborn = true;
                    autoRebornTime = 5;
                }
            }
            else
            {
                Lab_Place_.text = UnitySingleton<DataManager>.Instance.GetString(90167);
                objBtn.SetActive(false);
            }

            if (msg.ucGoHomeRelive == 1) //是否能回城
            {
                Label_PeaceTitle.text = UnitySingleton<DataManager>.Instance.GetString(90152);
                Lab_Peace_.text = UnitySingleton<DataManager>.Instance.GetString(90156);
            }
            else
            {
                Lab_Peace_.text = UnitySingleton<DataManager>.Instance.GetString(90154);
                Label_PeaceTitle.text = UnitySingleton<DataManager>.Instance.GetString(90151);
            }

            if (msg.ucCanNowRelive == 1) //当前场景是否可以直接复活 1能 0不能
            {
                transform.FindChild("Function/Btn_Peace").gameObject.SetActive(true);
            }
            else
            {
                Lab_Peace_.text = UnitySingleton<DataManager>.Instance.GetString(90155);
                transform.FindChild("Function/Btn_Peace").gameObject.SetActive(false);
            }
            ObjFunction.SetActive(true);
            ObjFreeReb.SetActive(false);
            ObjOutFuben.SetActive(false);
        }

        base.Show();
    }

    public void Reborn(int type)
    {
        // Type 1 is an on-the-spot revive and type 2 is a peaceful revive. The on-the-spot request
        // is dropped when it cannot be afforded.
        if (type == 1 && !canReborn_place)
        {
            return;
        }

        MSGC2S_RELIVE_SELECT reliveMsg = new MSGC2S_RELIVE_SELECT();
        reliveMsg.type = type;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(reliveMsg));
        base.Hide();
    }
    static Dictionary<string, int> lq;
    public void _OnClick(string name)
    {
        if (lq == null) lq = new Dictionary<string, int>(2)
        {
            {"Btn_Place", 0},
            {"Btn_Peace", 1},
        };
        int case_id = -1;
        if (!lq.TryGetValue(name, out case_id))
        {
            return;
        }

        switch (case_id)
        {
            case 0:
                Reborn(1);
                break;
            case 1:
                // These dungeon types require confirmation before a peaceful revive.
                if (SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_NORMALCOPY ||
                    SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_DEVILLACEY)
                {
                    UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, 95070, MessageDisposType.PeaceReborn, OnEvnetSend);
                }
                else
                {
                    Reborn(2);
                }
                break;
            default:
                break;
        }
    }

    public void OnEvnetSend(MessageDisposType mType, bool bCheck, EBtnType Event)
    {
        switch (mType)
        {
            case MessageDisposType.PeaceReborn:
                {
                    if (Event == EBtnType.OK)
                    {
                        Reborn(2);
                    }
                }
                break;
        }
    }

    public override void Hide()
    {
        bFuBenCDT = false;
        fuBenCDT = 0;
        base.Hide();
    }

    /// <summary>
    /// Both countdowns share updatetimeFuben. They never run together, because each dungeon branch
    /// of ShowReborn enables only one of them.
    /// </summary>
    void FixedUpdate()
    {
        if (bFuBenCDT)
        {
            updatetimeFuben -= Time.deltaTime;

            if (updatetimeFuben < 0.01f)
            {
                updatetimeFuben = 1;
                fuBenCDT--;
                labCDT.text = fuBenCDT.ToString();
                if (fuBenCDT <= 0)
                {
                    // Revive type 2 revives on the spot. Any other type revives peacefully.
                    if (UnitySingleton<SceneManager>.Instance.GetReviveTypeByID((int)SceneManager.CurMapID) == 2)
                    {
                        Reborn(1);
                    }
                    else
                    {
                        Reborn(2);
                    }

                    bFuBenCDT = false;
                }
            }
        }


        // The revive countdown runs while the player has chosen to revive by itself.
        if (canAutoReborn && UnitySingleton<PlayerManager>.Instance.MainPlayer.autoFightSetting.AutoReborn)
        {
            updatetime -= Time.deltaTime;
            if (updatetime < 0.01f)
            {
                updatetime = 1;
                UpdateAutoRelive();
            }
        }

        if (bOutFuben)
        {
            updatetimeFuben -= Time.deltaTime;

            if (updatetimeFuben < 0.01f)
            {
                updatetimeFuben = 1;
                outFuBen--;
                labOutTip.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(531276), outFuBen);
                if (outFuBen <= 0)
                {
                    SendLeaveRoom();
                    bOutFuben = false;
                }
            }
        }
    }

    public void SendLeaveRoom()
    {
        UnitySingleton<NetManager>.Instance.SendMsg<MSGC2S_LEAVECOPYROOM>();
    }

    /// <summary>
    /// Counts one step per call and revives on the spot once it reaches zero.
    /// </summary>
    private void UpdateAutoRelive()
    {
        if (canAutoReborn)
        {
            autoRebornTime--;
            if(autoRebornTime <= 0)
            {
                Reborn(1);
            }
            
        }
    }
}
