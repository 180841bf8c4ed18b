using System.Collections;
using System;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;

public class SDKManager : MonoBehaviour
{
    /// <summary>
    /// The GM page's address, from BaseConfig (GMURL).
    /// </summary>
    public static string webUrl = string.Empty;
    const string encryptKey = "ENCRYPT_KEY_PLACEHOLDER";
    const int uic = 7;
    #region  sdk功能代理
    private static BaseSDK sdk_;
    public static string myIMEI = string.Empty;
    public static string myIDFA = string.Empty;
    public static string MyMac
    {
        get
        {
            // Cached after the first non-null result. If Helper.GetMacStr returns null, it is
            // queried again on the next read.
            if (_mymac==null)
            {
                _mymac = Helper.GetMacStr();
            }
            return _mymac;
        }
    }
    private static string _mymac = null;
    /// <summary>
    /// 渠道标识
    /// </summary>
    public static int channelID = 0;
    /// <summary>
    /// 当前登录帐号
    /// </summary>
    public static LoginResult CurLoginAcc = null;
    /// <summary>
    /// SDK请求路径
    /// </summary>
    public static string TokenURL = string.Empty;
    /// <summary>
    /// 推广请求路径
    /// </summary>
    public static string TTDataURL = string.Empty;
    /// <summary>
    /// 渠道编号
    /// </summary>
    public static int gm_cid = 1;
    /// <summary>
    /// 服务器编号
    /// </summary>
    public static int uwid = 1;
    /// <summary>
    /// 当前的渠道
    /// </summary>
    public static BaseSDK sdk
    {
        get
        {
            // Created lazily and initialized once. Later reads return the same instance.
            if (sdk_ == null)
            {
                switch (BaseData.appSDKType)
                {
                    // Local and MySDK share one implementation.
                    case APPSDKType.Local:
                    case APPSDKType.MySDK:
                        sdk_ = new MySDK();
                        break;
                    case APPSDKType.AndroidSDK:
                    // TTAndroid uses the plain Android bridge; only TTSDK gets the TT class.
                    case APPSDKType.TTAndroid:
                        sdk_ = new AndroidSDK();
                        break;
                    case APPSDKType.IOSSDK:
                        sdk_ = new IOSSDK();
                        break;
                    case APPSDKType.TTSDK:
                        sdk_ = new TTSDK();
                        break;
                    case APPSDKType.GoogleIOSSDK:
                        sdk_ = new GoogleIOSSDK();
                        break;

                }
                sdk_.Init();
            }
            return sdk_;
        }
    }

    //发送推广助手的一些初始化数据
    /// <summary>
    /// 游戏初始发送的消息后台数据确认
    /// </summary>
    public static void SendTTTJOpen()
    {
        // Only the TT channels report to the promotion backend; every other SDK type returns
        // before any form is built.
        if (BaseData.appSDKType!=APPSDKType.TTSDK&&BaseData.appSDKType!=APPSDKType.TTAndroid)
        {
            return;
        }
        WWWForm form = new WWWForm();
        string str = string.Empty;
        // Fields are joined with no separator, and the order and the trailing key are part of the
        // MD5 input. Reordering or adding a value changes the sign.
        str = Helper.GetUTCTime().ToString()+TTSDK.gID+gm_cid+uwid+TTSDK.MystrTTKey;
	    string sign = Helper.MD5(str);
            form.AddField("ts", Helper.GetUTCTime().ToString());
            form.AddField("gid", TTSDK.gID);
            form.AddField("uaid", gm_cid);
            form.AddField("uwid", uwid);
            form.AddField("sign", sign);
            form.AddField("imei", myIMEI);

        // A static method has no component of its own, so the App singleton hosts the coroutine.
        UnitySingleton<App>.Instance.StartCoroutine(_TTSendOpenGame(form));
    }
    static IEnumerator _TTSendOpenGame(WWWForm form)
    {
        string url = string.Empty;
        url = TTDataURL+ "gameopen.php";
        WWW _www = new WWW(url, form);
        yield return _www;
        // A failed post is only logged and never retried. On success the response body is ignored.
        if (_www.error != null)
        {
            if (LOG.LogError)
            {
                Debug.LogError("Error Post error " + _www.error);
            }
            yield break;
        }
    }

    /// <summary>
    /// 发送创建账号消息后台数据确认
    /// </summary>
    public static void SendTTCreateRole(uint roleID,string roleName)
    {
        if (BaseData.appSDKType!=APPSDKType.TTSDK&&BaseData.appSDKType!=APPSDKType.TTAndroid)
        {
            return;
        }
        WWWForm form = new WWWForm();
        string str = string.Empty;
        //变量参数分别为：
        //ts|gid|uaid|uwid|sid|uid|密钥
        str = Helper.GetUTCTime().ToString() + TTSDK.gID + gm_cid + uwid + LoginInfo.CurChoseServerId + CurLoginAcc.sdkUserID +TTSDK.MystrTTKey;
        string sign = Helper.MD5(str);

        form.AddField("ts", Helper.GetUTCTime().ToString());
        form.AddField("gid", TTSDK.gID);
        form.AddField("uaid", gm_cid);
        form.AddField("uwid", uwid);
        form.AddField("mac", Helper.GetMacStr());
        form.AddField("imei",myIMEI);

        form.AddField("sid", LoginInfo.CurChoseServerId);
        form.AddField("uid", CurLoginAcc.sdkUserID);
        form.AddField("uname", CurLoginAcc.sdkUsername);
        form.AddField("roleid", roleID.ToString());
        form.AddField("rolename", roleName);
        // Past the early return the SDK type is always a TT type, so this sends 1.
        form.AddField("type", 
            ((BaseData.appSDKType==APPSDKType.TTAndroid||BaseData.appSDKType==APPSDKType.TTSDK)?1:2));
        form.AddField("sign", sign);

        UnitySingleton<App>.Instance.StartCoroutine(_SendTTCreateRole(form));
    }
    static IEnumerator _SendTTCreateRole(WWWForm form)
    {
        string url = string.Empty;
        url = TTDataURL + "create_role.php";
        WWW _www = new WWW(url, form);
        yield return _www;
        if (_www.error != null)
        {
            if (LOG.LogError)
            {
                Debug.LogError("Error Post error " + _www.error);
            }
            yield break;
        }
    }

    /// <summary>
    /// 发送登录消息后台数据确认
    /// </summary>
    public static void SendTTLoginLog()
    {
        if (BaseData.appSDKType!=APPSDKType.TTSDK&&BaseData.appSDKType!=APPSDKType.TTAndroid)
        {
            return;
        }
        WWWForm form = new WWWForm();
        string str = string.Empty;
        //变量参数分别为：
        //ts|gid|uaid|uwid|sid|uid|密钥
        str = Helper.GetUTCTime().ToString() + TTSDK.gID + gm_cid + uwid + LoginInfo.CurChoseServerId + CurLoginAcc.sdkUserID + TTSDK.MystrTTKey;
        string sign = Helper.MD5(str);
        
        form.AddField("ts", Helper.GetUTCTime().ToString());
        form.AddField("gid", TTSDK.gID);
        form.AddField("uaid", gm_cid);
        form.AddField("uwid", uwid);
        form.AddField("imei", myIMEI);
        form.AddField("mac",Helper.GetMacStr());

        form.AddField("sid", LoginInfo.CurChoseServerId);
        form.AddField("uid", CurLoginAcc.sdkUserID);
        form.AddField("uname", CurLoginAcc.sdkUsername);
        form.AddField("type", 
            ((BaseData.appSDKType==APPSDKType.TTAndroid||BaseData.appSDKType==APPSDKType.TTSDK)?1:2));
        form.AddField("sign", sign);

        UnitySingleton<App>.Instance.StartCoroutine(_SendTTLoginLog(form));
    }
    static IEnumerator _SendTTLoginLog(WWWForm form)
    {
        string url = string.Empty;
        url = TTDataURL+ "gamelogin.php";
        WWW _www = new WWW(url, form);
        yield return _www;
        if (_www.error != null)
        {
            if (LOG.LogError)
            {
                Debug.LogError("Error Post error " + _www.error);
            }
            yield break;
        }
    }
    /// <summary>
    /// 发送充值消息后台数据确认
    /// </summary>
    public static void SendTTChargeLog(string orderID, string productPrice, int currencyNum,string roleID,string roleName)
    {
        if (BaseData.appSDKType!=APPSDKType.TTSDK&&BaseData.appSDKType!=APPSDKType.TTAndroid)
        {
            return;
        }
        WWWForm form = new WWWForm();
        string str = string.Empty;
        string gemName = string.Empty;
        gemName = UnitySingleton<DataManager>.Instance.GetProductNameByGem(currencyNum);
        //变量参数分别为：
        //ts|gid|uaid|uwid|sid|uid|uoid|密钥
        str = Helper.GetUTCTime().ToString() + TTSDK.gID + gm_cid + uwid + LoginInfo.CurChoseServerId
            + CurLoginAcc.sdkUserID + orderID + TTSDK.MystrTTKey;
        string sign = Helper.MD5(str);

        form.AddField("ts", Helper.GetUTCTime().ToString());
        form.AddField("gid", TTSDK.gID);
        form.AddField("uaid", gm_cid);
        form.AddField("imei", myIMEI);
        form.AddField("uwid", uwid);
        form.AddField("mac", Helper.GetMacStr());
        form.AddField("sid", LoginInfo.CurChoseServerId);
        form.AddField("uid", CurLoginAcc.sdkUserID);
        form.AddField("uname", CurLoginAcc.sdkUsername);
        form.AddField("uoid", orderID);
        form.AddField("money", productPrice);
        form.AddField("nums", currencyNum);
        form.AddField("type",
            ((BaseData.appSDKType==APPSDKType.TTAndroid||BaseData.appSDKType==APPSDKType.TTSDK)?1:2));
        form.AddField("rid", roleID);
        form.AddField("rname", roleName);
        form.AddField("sign", sign);

        UnitySingleton<App>.Instance.StartCoroutine(_SendTTChargeLog(form));
    }
    static IEnumerator _SendTTChargeLog(WWWForm form)
    {
        string url = string.Empty;
        url = TTDataURL + "pay_log.php";
        WWW _www = new WWW(url, form);
        yield return _www;
        if (_www.error != null)
        {
            if (LOG.LogError)
            {
                Debug.LogError("Error Post error " + _www.error);
            }
            yield break;
        }
    }

    #endregion

    /// <summary>
    /// 挂点事件
    /// </summary>
    void Awake()
    {
        // Local builds skip SDK callbacks entirely, so OnLoginSuc and OnLogout are never hooked.
        if (BaseData.appSDKType == APPSDKType.Local)
            return;
        SDKCallback.InitCallback();
        sdk.OnLoginSuc = (result) =>
        {
            OnLoginSuc(result);
        };
        sdk.OnLogout = () =>
        {
            OnLogout();
        };

    }

    /// <summary>
    /// 登录成功
    /// </summary>
    /// <param name="result">登录成功后返回的结果</param>
    void OnLoginSuc(LoginResult result)
    {
        if (!result.isSuc)
        {
            if (LOG.LogError)
            {
                Debug.LogError("登录失败");
            }
            // A failed login only clears the wait panel; the stored account and LoginInfo keep
            // their previous values.
            if (UnitySingleton<UIManager>.Instance != null)
                UnitySingleton<UIManager>.Instance.ShowServerWait(isWait: false, IsCanCanel: true);
            return;
        }
        if (result.isSwitchAccount)
        {
            if (LOG.LogError)
            {
                Debug.LogError("切换帐号成功:" + result.sdkUsername);
            }
        }
        else
        {
            if (LOG.LogError)
            {
                Debug.LogError("登录成功:" + result.sdkUsername);
            }
        }

        // The account is always recorded. The server login below only happens from the login
        // scene, so a switch elsewhere just updates the credentials.
        CurLoginAcc = result;
        LoginInfo.UserID = result.sdkUsername;
        LoginInfo.SDKUserID = result.sdkUserID;
        LoginInfo.PassWord = result.token;

        if (SceneManager.CurClientSceneType == ClientSceneType.SCENE_LOGIN)
        {
            LS_login(result.sdkUsername, result.token, result.sdkUserID, BaseData.appNetType);
        }
    }

    /// <summary>
    /// 使用账号密码连接服务器登录
    /// </summary>
    /// <param name="name">账号</param>
    /// <param name="password">密码</param>
    /// <param name="type">登录哪个服务器</param>
    public void LS_login(string name, string password, string SDKUserID, APPNetType type)
    {
        try
        {
            LoginInfo.UserID = name;
            LoginInfo.PassWord = password;
            LoginInfo.SDKUserID = SDKUserID;
            LoginInfo.ConnetType = (int)type;
            // When not connected, this only opens the socket tagged ESocketNext._Login and sends
            // no login message here. Only an already open connection gets the message directly.
            if (!UnitySingleton<NetManager>.Instance.GetLoginNet().IsConnect())
            {
                // Any other APPNetType does nothing while disconnected.
                if (type == APPNetType.Local)
                {
                    UnitySingleton<NetManager>.Instance.LS_Socket(DataManager.AppConfig.LocalNet.Ip,
                        DataManager.AppConfig.LocalNet.Port, ESocketNext._Login);
                }
                else if (type == APPNetType.Real)
                {
                    UnitySingleton<NetManager>.Instance.LS_Socket(DataManager.AppConfig.OuterNet.Ip,
                        DataManager.AppConfig.OuterNet.Port, ESocketNext._Login);

                }
            }
            else
            {
                sdk.LS_SendLoginMsg(name, password,SDKUserID);
            }

        }
        catch (Exception e)
        {
            // Logged even when LOG.LogError is off, unlike the other errors here.
            Debug.LogError(e);
        }

    }



    /// <summary>
    /// 请求充值
    /// </summary>
    public static void PayOrder(string productID, string orderID, string notifyUrl, string extension)
    {
        RechargeInfo curInfo = null;

        // The first entry whose productName equals productID wins, and the comparison is
        // case-sensitive.
        for (int i = 0; i<UnitySingleton<DataManager>.Instance.rechargeConfig.qualityList.Count; i++)
        {
            if (UnitySingleton<DataManager>.Instance.rechargeConfig.qualityList[i].productName.Equals(productID))
            {
                curInfo = UnitySingleton<DataManager>.Instance.rechargeConfig.qualityList[i];
                break;
            }

        }

        if (curInfo == null)
        {
            if (LOG.LogError)
            {
                Debug.LogError("未找到商品的配置  ID：" + productID);
            }
            return;
        }


        PayParams pp = new PayParams();
        pp.productId = productID;
        pp.productName = curInfo.productShowName;
        pp.productDesc = curInfo.productShowDesc;
        // The cast drops any fraction, e.g. 6.5 becomes 6.
        pp.price = (int)curInfo.price;
        // An order is always a single unit.
        pp.buyNum = 1;
        pp.coinNum = curInfo.GemNum;
        pp.serverId = LoginInfo.CurChoseServerId.ToString();
        pp.serverName = LoginInfo.CurChoseServerName;
        pp.roleId = UnitySingleton<PlayerManager>.Instance.MainPlayerID.ToString();
        pp.roleName = UnitySingleton<PlayerManager>.Instance.MainPlayer.DisName;
        pp.roleLevel = UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel;
        pp.vip = MyVip.vipLV.ToString();
        pp.orderID = orderID;
        pp.notifyUrl = notifyUrl;
        pp.extension = extension;
        sdk.Pay(pp);
        curInfo = null;
    }

    /// <summary>
    /// 角色升级，请求记录
    /// </summary>
    public static void LoginPlayerInfo(int type)
    {

        ExtraGameData jsonData = new ExtraGameData();
        jsonData.dataType = type;
        // Returns silently with no main player, so nothing is submitted before a role is loaded.
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer == null)
        {
            return;
        }
        jsonData.roleID = UnitySingleton<PlayerManager>.Instance.MainPlayerID.ToString();
        jsonData.roleName = UnitySingleton<PlayerManager>.Instance.MainPlayer.DisName;
        jsonData.roleLevel = UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel.ToString();
        jsonData.creatTime = UnitySingleton<PlayerManager>.Instance.MainPlayer.creatTime;
        jsonData.serverID = LoginInfo.CurChoseServerId; //服务器编号
        jsonData.serverName = LoginInfo.CurChoseServerName;
        sdk.SubmitGameData(jsonData);

    }

    /// <summary>
    /// 角色升级，请求记录
    /// </summary>
    public static void LoginPlayerInfo(int type, SelectUserInfo info)
    {

        ExtraGameData jsonData = new ExtraGameData();
        jsonData.dataType = type;
        // The main player must exist even though every field below comes from info.
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer == null)
        {
            return;
        }
        jsonData.roleID = info.CharID.ToString();
        jsonData.roleName = info.CharName;
        // Level is fixed at "1" for a role taken from the selection list.
        jsonData.roleLevel = "1";
        jsonData.creatTime = info.Createtime;
        jsonData.serverID = LoginInfo.CurChoseServerId; //服务器编号
        jsonData.serverName = LoginInfo.CurChoseServerName;
        sdk.SubmitGameData(jsonData);

    }



    /// <summary>
    /// 用于游戏内调用WebView访问网页
    /// </summary>
    public static void openWeb_GM()
    {

        // If the SDK handles "GMCenter" itself, the signed web page is skipped.
        if (sdk.TryCallFunction("GMCenter"))
        {
            return;
        }

        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player == null || CurLoginAcc == null)
        {
            return;
        }
        string url_parms = string.Empty;
        //cid为渠道编号
        int gm_cid = SDKManager.gm_cid;
        //sid为服务器编号
        int swid = LoginInfo.CurChoseServerId;
        //--token验证加密
        string encryptstring = string.Empty;
        // Channel 1 leaves cid out of the signed string. For any other channel, cid goes between
        // the timestamp and the key.
        if (gm_cid == 1)
        {
            // The timestamp is read again for the URL below, so the signed time and the sent time
            // can differ across a second boundary.
            encryptstring = player.DisName + CurLoginAcc.sdkUserID
           + player.ID + swid + Helper.GetUTCTime().ToString() + SDKManager.encryptKey;
        }
        else
        {
            encryptstring = player.DisName + CurLoginAcc.sdkUserID
                            + player.ID + swid + Helper.GetUTCTime().ToString() + gm_cid + SDKManager.encryptKey;
        }
        string sign = Helper.MD5(encryptstring);
        string my_name = string.Empty;
        byte[] byte_pName = System.Text.Encoding.UTF8.GetBytes(player.DisName);
        // Round-trips the display name through UTF-8 bytes before it goes into the query.
        my_name = Helper.UTF8ToString(byte_pName, 0, byte_pName.Length);
        //游戏内显示的用户名
        url_parms = "uname=" + my_name;
        //sign
        url_parms += "&sign=" + sign;
        //sid
        url_parms += "&sid=" + swid;
        //时间 unsigned int，标准的时间戳格式
        url_parms += "&time=" + Helper.GetUTCTime().ToString();
        //uid
        url_parms += "&uid=" + player.ID.ToString();
        //用户的游戏内唯一标识（一般是游戏里角色的编号）
        //openid
        url_parms += "&openid=" + CurLoginAcc.sdkUserID;
        //ac
        url_parms += "&ac=" + 1;
        //cid
        url_parms += "&cid=" + gm_cid;
        //pay
        url_parms += "&pay=" + 0;
        // The parameters are appended directly, so webUrl must already end with "?" or "&", e.g.
        // "…/gm.php?" + "uname=…".
        string fullurl = webUrl + url_parms;
        //要显示的网页
        sdk.OpenWebView(fullurl);
        if (LOG.LogError)
        {
            Debug.LogError("fullurl" + fullurl);
        }
    }

    void OnLogout()
    {
        UnitySingleton<UIManager>.Instance.ReturnLogin();
    }

    #region 移动端按键监测与实现


    void Update()
    {
        //添加监听Android返回键
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // True means the SDK handled the back key itself, so the game shows nothing.
            if (sdk.SDKExit())
            {
            }
            else
            {
                // Channel 0 offers return-to-login only on the map and only while no script is
                // running. Other channels offer quit anywhere except the start scene.
                if (SDKManager.channelID == 0 && SceneManager.CurClientSceneType == ClientSceneType.SCENE_MAP && !MyScriptController.startScript)
                {
                    UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, 100056, MessageDisposType.RETURN_LOGIN);
                }
                else if (SDKManager.channelID != 0 && SceneManager.CurClientSceneType != ClientSceneType.SCENE_START)
                {
                    UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageCanel, 100492, MessageDisposType.QuitGame);
                }
            }
        }
    }
    #endregion

}
