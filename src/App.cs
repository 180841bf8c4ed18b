using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// 游戏主程序
/// </summary>
public class App : UnitySingleton<App>, IManager
{
    #region 参数
    private const float _TimeScaleLastTime = 2f;
    #endregion

    #region 公共属性
    public static string AppVersion = "1.0";//app版本

    #endregion

    #region 节点路径
    public static GameObject DynamicObject;
    private static GameObject ui;
    private static GameObject manager;
    private static GameObject voice;
    public static GameObject checkPlayer;
    public static GameObject scriptEffect;
    #endregion

    #region 帧率统计
    private double lastInterval;
    private int frames;
    private float fps;
    public float T1 = 5f;
    public float T2 = 5f;
    public float T3 = 5f;
    public float TTTT = 0.01f;
    private float updateInterval = 0.5f;
    #endregion

    #region 生命周期--初始化--启动主方法

    /// <summary>
    /// 让游戏在退出的时候调用,销毁数据啊什么乱七八糟的数据！
    /// </summary>
    void OnApplicationQuit()
    {
        if (LOG.LogError)
        {
            Debug.LogError("ApplicationQuit");
        }
        UnitySingleton<NetManager>.Instance.Quit();
    }

    /// <summary>
    /// 初始化时执行
    /// </summary>
    public bool Init()
    {
        //帧率:30FPS
        Application.targetFrameRate = 30;
        SetResolution();
        AppInitialize();
        return true;
    }
    /// <summary>
    /// 崩溃插件初始化
    /// </summary>
    private void InitCrashPlug()
    {
    }
    /// <summary>
    /// 游戏启动时执行
    /// </summary>
    void AppInitialize()
    {
        BaseSetting();
        BaseObjectInitialize();
        ManagerInitiialize();
        StateInitialize();
    }
    /// <summary>
    /// 基础均需
    /// </summary>
    private void BaseSetting()
    {
        //本物体不能销毁
        DontDestroyOnLoad(this);
        //保持屏幕不现型
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Platform.BaseSetting();
    }
    private void BaseObjectInitialize()
    {
        InitBaseObject(ref manager, "_00_MANAGER", true);
        InitBaseObject(ref DynamicObject, "DynamicObject", true);
        InitBaseObject(ref voice, "_02_voice", true);
        InitBaseObject(ref checkPlayer, "CheckPlayer", true);
        InitBaseObject(ref scriptEffect, "ScriptEffect", true);

        UIPanel scriptEffectPanel= scriptEffect.AddComponent<UIPanel>();
        scriptEffectPanel.depth = 10;
        scriptEffectPanel.renderQueue = UIPanel.RenderQueue.StartAt;
        scriptEffectPanel.startingRenderQueue = 3550;
        scriptEffect.SetActive(false);
        UIPanel dyPanel = DynamicObject.AddComponent<UIPanel>();
        dyPanel.depth = 10;
        dyPanel.renderQueue = UIPanel.RenderQueue.StartAt;
        dyPanel.startingRenderQueue = 3550;
        ui = GameObject.Find("_UIRoot");
        InitBaseObject(ref ui, "_UIRoot", true);
    }
    /// <summary>
    /// 初始化基物体
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="name"></param>
    /// <param name="dontDestroyOnLoad"></param>
    private void InitBaseObject(ref GameObject obj, string name, bool dontDestroyOnLoad)
    {
        if (obj == null)
        {
            obj = new GameObject();
        }
        obj.name = name;
        if (dontDestroyOnLoad)
        {
            DontDestroyOnLoad(obj);
        }
    }
    private void StateInitialize( )
    {
        AppState.AddListener(OnStartScene, EAppState._00_StartScene);
        AppState.AddListener(OnDatatInitialize, EAppState._02_DataInitialize);
    }
    private void OnStartScene(params object[] info)
    {
        UIStart.bStart = true;
    }
    private void OnDatatInitialize(params object[] info)
    {
        manager.AddComponent<PlayerManager>();
        manager.AddComponent<SoundManager>();
        manager.AddComponent<MonsterManager>();
        manager.AddComponent<SummonManager>();
        manager.AddComponent<PetManager>();
        InvokeRepeating("Loop", 0.5f, 0.1f);
    }

    private void Loop()
    {
        MySingleton<ObjectManager>.Instance.Loop();
    }
    /// <summary>
    /// 管理类初始化
    /// </summary>
    private void ManagerInitiialize()
    {

        BaseData.InitBaseData_();
        voice.AddComponent<VoiceManager>();
        manager.AddComponent<TimerManager>();
        manager.AddComponent<CoroutineManager>();
        manager.AddComponent<AssetBundleManager>();
        manager.AddComponent<PoolManager>();
        manager.AddComponent<NetManager>();
        manager.AddComponent<TradeManager>();
        manager.AddComponent<NotificationManager>().Init();
        manager.AddComponent<EffectManager>();
        manager.AddComponent<MyScriptController>();
        manager.AddComponent<GoodsManager>();
        manager.AddComponent<ActiveManager>();
        manager.AddComponent<SceneManager>();
        manager.AddComponent<BuildingManager>();
        manager.AddComponent<QuestManager>();
        manager.AddComponent<TeamManager>();

        ui.AddComponent<UIManager>();
        ui.transform.localPosition = new Vector3(-300, -300, 0);

        manager.AddComponent<DataManager>();
        manager.AddComponent<SDKManager>();
        manager.AddComponent<FBManager>();
        GameObject IOSStrokitManager = new GameObject();
        LocalSetting.SysSetting.Init();
        IOSStrokitManager.name = "IOSStrokitManager";
        IOSStrokitManager.AddComponent<IOSStrokitManager>();



    }
    #endregion
    #region 每桢执行
    void OnFPS()
    {
    }
    void Update()
    {
        OnFPS();
        OnTime();
    }
    #endregion

    #region 动态改变游戏时间

    /// <summary>
    /// 设置游戏时间缩放
    /// </summary>
    /// <param name="scale"></param>
    /// <param name="lastTime"></param>
    /// <param name="delayTime"></param>
    public static void SetTimeScale(float scale, float lastTime, float delayTime = 0)
    {
        if (delayTime > 0)
        {
            UnitySingleton<App>.Instance.StartCoroutine(UnitySingleton<App>.Instance.SetTimeScaleDelay(scale, lastTime, delayTime));
        }
        else
        {
            UnitySingleton<App>.Instance._SetTimeScale(scale, lastTime, delayTime);
        }
    }

    private  void _SetTimeScale(float scale, float lastTime, float delayTime = 0)
    {
        if (scale < 0) { scale = 0; }
        if (lastTime <= 0) { lastTime = _TimeScaleLastTime; }

        timeScaleStartBool = true;
        timeScaleLastTime = lastTime;
        timeScaleStartTime = Time.realtimeSinceStartup;
        Time.timeScale = scale;
    }

    IEnumerator SetTimeScaleDelay(float scale, float lastTime, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        _SetTimeScale(scale, lastTime, delayTime);

    }

    /// <summary>
    /// 设置游戏时间缩放  --- - -默认值
    /// </summary>
    public static void SetTimeScaleDefault()
    {
        timeScaleStartBool = false;
        timeScaleLastTime = 0;
        timeScaleStartTime = 0;
        Time.timeScale = 1f;
    }
    private static float timeScaleLastTime = 0;
    private static float timeScaleStartTime = 0;
    private static bool timeScaleStartBool = false;
    void OnTime()
    {
        if (timeScaleStartBool)
        {
            float time = Time.realtimeSinceStartup;
            if (time - timeScaleStartTime >= timeScaleLastTime)
            {
                SetTimeScaleDefault();
            }
        }
    }

    #endregion

    #region 适配更改分辨率
    /// <summary>
    /// 适配18:9 更改分辨率
    /// </summary>
    private void SetResolution()
    {
        int screenWidth = Screen.width;
        int screenHeight = Screen.height;
        int w = 1920;
        
#if UNITY_ANDROID
            w = 1300;
#endif
        if (LOG.Log)
        {
            Debug.Log(string.Format("当前分辨率:{0}*{1}", screenWidth, screenHeight));
        }
        if (screenWidth > w)
        {
        Helper.GetNormalScreen(ref screenWidth, ref screenHeight);
        Screen.SetResolution(screenWidth, screenHeight, true);

        if (LOG.Log)
        {
                Debug.Log(string.Format("设置分辨率:{0}*{1}", screenWidth, screenHeight));
        }
        }
    }
    #endregion
}
/// <summary>
/// 全局
/// </summary>
public class BaseData
{
    public static APPType appType = APPType.Development;
    public static APPNetType appNetType = APPNetType.Local;
    public static APPSDKType appSDKType = APPSDKType.MySDK;
    public static int SDKPlatform = 0;
    public static string URLAppConfig = string.Empty;
    public static string URLAppBackConfig = string.Empty;
    public static string GameBaseVersion = string.Empty;
    public static string Language = string.Empty;

    /// <summary>
    /// 初始化游戏配置信息
    /// </summary>
    public static void InitBaseData_()
    {
        InitLanguage();
        try
        {
            XMLBaseConfig baseInfoConfig = MyXML.LoadXml<XMLBaseConfig>(Application.streamingAssetsPath + "/BaseConfig.unity3d", true);
            if (baseInfoConfig == null)
            {
                if (LOG.LogError)
                {
                    Debug.LogError("读取BaseConfig失败");
                }
                return;
            }
            int ConfigID = baseInfoConfig.ConfigID;

            BaseData.GameBaseVersion = baseInfoConfig.GameBaseVersion;
            SDKManager.TTDataURL = baseInfoConfig.TTDataURL;
            for (int i = 0; i < baseInfoConfig.baseList.Count; i++)
            {
                if (baseInfoConfig.baseList[i].ConfigID == ConfigID)
                {
                    BaseInfo config = baseInfoConfig.baseList[i];
                    appType = (APPType)config.AppType;
                    appNetType = (APPNetType)config.AppNetType;
                    appSDKType = (APPSDKType)config.SDKType;
                    URLAppConfig = config.AppConfigUrl;
                    //服务器路径备注处理
                    SDKPlatform = config.SDKPlatform;
                    int pos = 0;
                    for (int p = 0; p < 3; p++)
                    {
                        int startIndex = pos <= 0 ? 0 : pos + 1;
                        pos = config.AppConfigUrl.IndexOf('/', startIndex);
                    }
                    if (pos > 0)
                    {
                        string yuming = URLAppConfig.Remove(0, pos+1);
                        URLAppBackConfig = baseInfoConfig.BackYuMing + yuming;
                    }
                    if (config.Log == 0)
                    {
                        LOG.Log = false;
                        LOG.LogError = false;
                    }
                    else if (config.Log == 1)
                    {
                        LOG.Log = false;
                        LOG.LogError = true;
                    }
                    else if (config.Log == 2)
                    {
                        LOG.Log = true;
                        LOG.LogError = true;
                    }
                    SDKManager.channelID = config.ChannelID;
                    SDKManager.TokenURL = config.TokenURL;
                    SDKManager.webUrl = config.GMURL;
                    SDKManager.gm_cid = config.TT_cid;
                    SDKManager.uwid = config.TT_uwid;

                    config = null;
                    return;
                }
            }
            if (LOG.LogError)
            {
                Debug.LogError("未找到configID:" + ConfigID + " 的相关配置，请仔细检查");
            }
        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.LogException(ex);
        }
    }

    /// <summary>
    /// 获取语言
    /// </summary>
    private static void InitLanguage()
    {
        try
        {
            using (System.IO.StreamReader sr = MyFile.LoadFile(Application.streamingAssetsPath + "/language.txt",false))
            {
                if (sr != null)
                {
                    Language = sr.ReadLine();
                }
            }

        }
        catch (System.Exception ex)
        {
            UnityEngine.Debug.LogException(ex);
        }
    }
}
