/*
 * Runs the startup update screen. It loads the app config, compares the server's app version with
 * the local one, then downloads any asset bundles whose server version is newer than the locally
 * recorded one. After that it optionally plays an intro movie and moves on to the login scene.
 * Check drives the steps in order as nested coroutines. Update polls the shared download counters
 * each frame to refresh the progress bar, rotating hints and the mobile-data warning. Button
 * clicks through _OnClick resume steps that wait on player choices.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class UICheckData : UIWindow 
{
    /// <summary>
    /// Used as the first stall limit for each asset download; once bytes start arriving the limit
    /// becomes four times this.
    /// </summary>
    private const float TIME_OUT = 60;              //60秒下载超时

    /// <summary>
    /// Tracks the current phase; CheckAssets waits until UpdateAssets sets it to _CheckAssetsOver.
    /// </summary>
    EUpdateType curUpdateType = EUpdateType._GetAppConfig;

    /// <summary>
    /// serverInfo is the bundle list fetched from resURL; localInfo is the packaged list merged
    /// with previously downloaded versions, and the two are compared by name and version.
    /// </summary>
    XMLAssetList serverInfo;
    XMLAssetList localInfo;

    string resURL = string.Empty;
    bool NeedUpdatePrograma = false;
    /// <summary>
    /// NeedCheckNet turns on network polling only once there is something to download; NowNotTipNet
    /// suppresses the mobile-data prompt after the player has accepted it.
    /// </summary>
    bool NeedCheckNet = false;
    bool NowNotTipNet = false;

    GameObject objTry;
    GameObject objDownTip;
    GameObject objDownFailTip;
    GameObject objSureDownTip;
    GameObject objNetCHangeTip;
    GameObject objProcess;
    bool bInit = false;
    UILabel labSureDT;
    UILabel labProcess;
    UILabel labTip;
    UILabel labDownTip;
    UISlider sliderProcess;
    float uTime = 0;
    bool bUpdateTips = false;
    /// <summary>
    /// Shuffled hint string ids, shown one by one while downloading; curShowTipNum indexes into
    /// this list and wraps to zero.
    /// </summary>
    List<int> tipList = new List<int>();
    int curShowTipNum = 0;
    int _tip = 1;

    /// <summary>
    /// Guarded by bInit so the child lookups and hint shuffle run once even if Check is restarted.
    /// </summary>
    void Init()
    {
        if (bInit)
            return;
        bInit = true;

        labProcess = base.transform.FindChild("ObjProcess/Label_process").GetComponent<UILabel>();
        labTip = base.transform.FindChild("_Lab").GetComponent<UILabel>();
        sliderProcess = base.transform.FindChild("ObjProcess/Slider_Plan").GetComponent<UISlider>();

        objDownTip = base.transform.FindChild("DownTip").gameObject;
        objDownFailTip = base.transform.FindChild("TryToDown").gameObject;
        objProcess = base.transform.FindChild("ObjProcess").gameObject;
        objTry = base.transform.FindChild("Try").gameObject;
        objNetCHangeTip = base.transform.FindChild("objChangeNet").gameObject;
        objSureDownTip = base.transform.FindChild("MakeSureDown").gameObject;
        labSureDT = objSureDownTip.transform.FindChild("lab").GetComponent<UILabel>();
        labDownTip = objProcess.transform.FindChild("Label_Tips").GetComponent<UILabel>();

        objProcess.SetActive(false);

        // The format string with {0} percent, {1} downloaded size and {2} total size, filled in
        // SetCurDownProcess.
        downProBase = UnitySingleton<DataManager>.Instance.GetString(18);
        SetTipData();
    }

    /// <summary>
    /// Starts the whole update sequence; everything after it runs inside the Check coroutine.
    /// </summary>
    public override void InitUI()
    {
        base.StartCoroutine(Check());
        UIStart.bDestory = true;
    }

    IEnumerator LoadAppConfig()
    {
        curUpdateType = EUpdateType._GetAppConfig;

        // Polls until DataManager has a config. On a failure it first retries the load, and if
        // that path was already used, it falls back to the last stored config; if that also fails,
        // it shows the Try button, whose TryAgain click reloads.
        while (DataManager.AppConfig == null)
        {
            if (DataManager.bAppConfigFailed)
            {
                DataManager.bAppConfigFailed = false;
                if (!DataManager.ReadAppConfigNormalAddress)
                {
                    UnitySingleton<DataManager>.Instance.LoadAppConfig(0.1f);
                }
                else if (!UnitySingleton<DataManager>.Instance.ReadMyLastLocalAppconfig())
                {
                    objTry.gameObject.SetActive(true);
                }
            }
            // Yielding a plain number in a Unity coroutine just waits one frame, so the loop is
            // checked every frame.
            yield return 10;
        }
    }

    /// <summary>
    /// The order matters: resURL needs the loaded config, and the asset check needs resURL;
    /// PlayMovie ends in UpdateOver, which leaves this scene.
    /// </summary>
    IEnumerator Check()
    {
        Init();

        yield return StartCoroutine(LoadAppConfig());

        // Bundle file paths are appended to this base, so it must end with a slash.
        resURL = DataManager.AppConfig.URL.ResURL + Platform.AssetsBundleFolder() + "/";
        
        Global.GameType_ = DataManager.AppConfig.GameType;

        if (LOG.Log)
            Debug.Log("resURL:" + resURL);

        curUpdateType = EUpdateType._CheckProgram;
        yield return StartCoroutine(CheckProgram());

        curUpdateType = EUpdateType._CheckAssets;
        yield return StartCoroutine(CheckAssets());

        yield return new WaitForSeconds(0.1f);
        
        PlayMovie();
    }

    /// <summary>
    /// Compares dotted versions, for example server "1.2.0" against local "1.1.9" gives an update;
    /// if either string fails to parse, no update is demanded.
    /// </summary>
    IEnumerator CheckProgram()
    {
        System.Version serverVersion, localVersion;
        if (System.Version.TryParse(DataManager.AppConfig.MyVersion.AppVesion, out serverVersion) && System.Version.TryParse(BaseData.GameBaseVersion, out localVersion) && serverVersion > localVersion)
        {
            Debug.LogError(BaseData.GameBaseVersion + " ServerVersion  " + DataManager.AppConfig.MyVersion.AppVesion);
            NeedUpdatePrograma = true;
        }
        // This class never clears NeedUpdatePrograma, so when a newer app exists the sequence
        // stops here with the download tip showing and GoToDownURL available.
        while(NeedUpdatePrograma)
        {
            objDownTip.SetActive(true);
            yield return 1;
        }        
    }

    private bool StartDown = false;
    /// <summary>
    /// The dotted "checking" label animates only until downloading starts; progress, network and
    /// hint updates check StartDown or NeedCheckNet themselves.
    /// </summary>
    private void Update()
    {
        if(this.bUpdateTips && !StartDown)
            UpdateTips();

        UpdateDownPro();

        updateTheNet();

        UpdateDownSmallTip();
    }

    float downTipTime = 3;

    /// <summary>
    /// Every 3 seconds of downloading, the tip label shows the next shuffled hint, cycling back to
    /// the first after the last.
    /// </summary>
    private void UpdateDownSmallTip()
    {
        if (this.StartDown)
        {
            if (tipList.Count > 0)
            {
                this.downTipTime -= Time.deltaTime;
                if (downTipTime <= 0.01f)
                {
                    this.downTipTime = 3;
                    this.labDownTip.text = UnitySingleton<DataManager>.Instance.GetString(tipList[curShowTipNum++]);
                    if (curShowTipNum >= tipList.Count)
                        curShowTipNum = 0;
                }
            }
        }
    }


    /// <summary>
    /// Builds a random order of the hint ids by repeatedly picking a random remaining id and
    /// removing it, so each id is drawn once.
    /// </summary>
    private void SetTipData()
    {
        List<int> strIDS = UnitySingleton<DataManager>.Instance.GetStringListByID(107000, 107050);

        int tipNumAll = strIDS.Count;
        for (int i = 0; i < tipNumAll; i++)
        {
            int randomVal = strIDS[UnityEngine.Random.Range(0, strIDS.Count)];
            tipList.Add( randomVal);
            strIDS.Remove(randomVal);
        }
    }

    float refreshDownTIme = 0.3f;
    /// <summary>
    /// Runs on every tenth frame. While a download is pending and the prompt is not suppressed,
    /// being on carrier data sets bChangeTheNet. That pauses new downloads in DownAll, makes
    /// running ones fail, and shows the prompt that SureNetDown answers.
    /// </summary>
    private void updateTheNet()
    {
        if (Time.frameCount % 10 != 0)
            return;
        if(!NeedCheckNet)
            return;

        if(!NowNotTipNet && Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            bChangeTheNet = true;
            objNetCHangeTip.SetActive(true);
        }
        else if(NowNotTipNet && Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            NowNotTipNet = true;
        }
    }
    
    /// <summary>
    /// Refreshes the progress text about every 0.3 seconds rather than every frame.
    /// </summary>
    private void UpdateDownPro()
    {
        if (StartDown)
        {
            this.refreshDownTIme -= Time.deltaTime;
            if (refreshDownTIme <= 0.01f)
            {
                refreshDownTIme = 0.3f;
                SetCurDownProcess();
            }
        }

    }

    /// <summary>
    /// Accumulates time and, past 0.6, advances the dot count 1→2→3→1; the frame that advances
    /// skips the label write.
    /// </summary>
    void UpdateTips()
    {
        uTime += Time.fixedDeltaTime;

        if (uTime > 0.6f)
        {
            _tip++;
            if (_tip > 3)
            {
                _tip = 1;
            }

            uTime = 0;
            return;
        }

        switch (_tip)
        {
            case 1: labTip.text = UnitySingleton<DataManager>.Instance.GetString(1) + "."; break;
            case 2: labTip.text = UnitySingleton<DataManager>.Instance.GetString(1) + ".."; break;
            case 3: labTip.text = UnitySingleton<DataManager>.Instance.GetString(1) + "..."; break;
        }
    }

    #region check Assets Update
    /// <summary>
    /// Fetches the server list, retrying once on failure, then builds the local list. It waits for
    /// _CheckAssetsOver, which a failed required download delays until the TryDownAgain retry
    /// completes.
    /// </summary>
    IEnumerator CheckAssets()
    {
        bUpdateTips = true;

        yield return StartCoroutine(GetServerInfo());
        if (!bGetServerInfoSuccess)
        {
            yield return StartCoroutine(GetServerInfo());
        }

        GetLocalInfo();

        yield return StartCoroutine(UpdateAssets());
        while (curUpdateType != EUpdateType._CheckAssetsOver)
        {
            yield return 5;
        }
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// The packaged UpdateFile list from streaming assets is the baseline. Entries saved under
    /// K_XAL by SaveAsset are merged over it, and each merged entry is marked as loading from the
    /// persistent path.
    /// </summary>
    void GetLocalInfo()
    {
        //先从安装包获取信息
        string xmlData = string.Empty;
        using (StreamReader reader = MyFile.LoadFile(Application.streamingAssetsPath + "/UpdateFile.unity3d", true))
        {
            if (reader != null)
            {
                reader.BaseStream.Seek(0, SeekOrigin.Begin);
                xmlData = reader.ReadToEnd();
                localInfo = MyXML.LoadData<XMLAssetList>(xmlData);
            }
        }

        // Missing or unreadable files leave an empty list, so every server asset then counts as
        // newer.
        if (localInfo == null)
            localInfo = new XMLAssetList();

        //然后再突出更新过的信息
        XMLAssetList xal = null;

        string str = LocalSetting.GetString("K_XAL");
        if (!string.IsNullOrEmpty(str))
        {
            xal = MyXML.LoadData<XMLAssetList>(str);
            str = string.Empty;
        }

        if (xal == null)
            xal = new XMLAssetList();

        for (int i = 0; i < xal.AssetList.Count; i++)
        {
            if (localInfo.TryAddAsset(xal.AssetList[i]))
            {
                AssetBundleManager.SetAssetPath(xal.AssetList[i].Name, EAssetPathInfo.PersistenPath);
            }
        }
    }

    bool bGetServerInfoSuccess = false;
    /// <summary>
    /// Downloads the server's UpdateFile list. The 20-second limit restarts whenever progress
    /// rises, so only a stalled transfer times out. On timeout or exception serverInfo is null, and
    /// UpdateAssets then finds nothing to download.
    /// </summary>
    IEnumerator GetServerInfo()
    {
        string url = resURL + "UpdateFile.unity3d";

        float failTime = 20; //20秒超时
        float filePro = 0;

        url = Helper.GetNoCacheURL(url);
        WWW wwwServer = new WWW(url);

        while (!wwwServer.isDone)
        {
            failTime -= Time.deltaTime;
            if (wwwServer.progress > filePro)
            {
                filePro = wwwServer.progress;
                failTime = 20; //20秒超时
            }

            if (failTime < 0.01f)
            {
                wwwServer = null;
                serverInfo = null;
                yield break;
            }

            yield return 5;
        }


        try
        {
            if (wwwServer.error == null)
            {
                // bGetServerInfoSuccess is only set here, so CheckAssets retries when the first
                // attempt timed out, errored or threw.
                serverInfo = MyXML.LoadXml<XMLAssetList>(wwwServer.bytes, true);
                bGetServerInfoSuccess = true;
                wwwServer = null;
            }
            else
            {
                if (LOG.LogError)
                    Debug.LogError("资源更新失败：" + wwwServer.error + "  url:" + url);
                yield break;
            }
        }
        catch (Exception e)
        {
            if (LOG.LogError)
                Debug.LogError(e);
            wwwServer = null;
            serverInfo = null;
            yield break;
        }

        // A download that parses to nothing becomes an empty list, meaning no updates.
        if(serverInfo == null)
        {
            serverInfo = new XMLAssetList();
            yield break;
        }
    }

    /// <summary>
    /// Opens the app download address from the config, if one is set, for the program-update
    /// prompt.
    /// </summary>
    public void GoToDownURL()
    {
        if (!string.IsNullOrEmpty(DataManager.AppConfig.URL.AppURL))
            Application.OpenURL(DataManager.AppConfig.URL.AppURL);
    }

    #region 多线程下载 
    List<MyAsset> needDownload = new List<MyAsset>();
    List<MyAsset> downFailList = new List<MyAsset>();

    /// <summary>
    /// Collects every server asset with a higher version than the local one and sums their sizes.
    /// How it proceeds depends on the network: Wi-Fi starts at once, carrier data waits for the
    /// SureDown click, and no network shows the retry prompt. After the first pass it retries the
    /// failures at most twice.
    /// </summary>
    IEnumerator UpdateAssets()
    {
        this.StartDown = false;
        this.needDownload.Clear();
        this.FileTotalByte = 0;
        this.curDownBytes = 0;
        NeedCheckNet = false;


        if (serverInfo != null)
        {
            foreach (MyAsset ser in serverInfo.AssetList)
            {
                // Version comparison is strict, so equal versions are skipped and a missing local
                // entry downloads whenever the server version is greater than what
                // GetVersionByName returns.
                int localV = localInfo.GetVersionByName(ser.Name);
                if (ser.Version > localV)
                {
                    needDownload.Add(new MyAsset(ser.Version, ser.Name, ser.FileBytes));                    
                    this.FileTotalByte += ser.FileBytes;
                }
            }
        }

        downloadTotalNeed = needDownload.Count;     //资源是否需要更新 
        downloadTotalSuccess = 0;                   //已成功下载的

        if (downloadTotalNeed > 0)
        {
            NowNotTipNet = true;
            NeedCheckNet = true;
            // On carrier data the player must confirm the size first; on no network the failure
            // prompt shows and this check ends, as its retry starts the check again.
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {                
                // For example, 2621440 bytes shows as "2.5M", while 512000 bytes shows as "500KB".
                if (FileTotalByte >= 1024f * 1024f)
                {
                    labSureDT.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(19), (FileTotalByte / (1024f * 1024f)).ToString("##.##")+"M");
                }
                else
                {
                    labSureDT.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(19), ((FileTotalByte/1024f).ToString())+"KB");
                }
                
                objSureDownTip.SetActive(true);
            }
            else if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                NowNotTipNet = false;
                StartDown = true;
            }
            else if(Application.internetReachability == NetworkReachability.NotReachable)
            {
                objDownFailTip.SetActive(true);
                yield break;
            }

            // Wi-Fi set StartDown already; on carrier data this waits for the SureDown button.
            while (!StartDown)
                yield return 1;
            
            labProcess.text = "0/" + downloadTotalNeed.ToString();
            objProcess.SetActive(true);
            labTip.gameObject.SetActive(false);

            TryCreateSavePath();

            yield return StartCoroutine(DownAll(needDownload, true));
        }

        // DownAll clears downFailList at its start, so each retry round works on only the previous
        // round's failures.
        if (downloadFail > 0)
        {
            needDownload = new List<MyAsset>(downFailList);
            yield return StartCoroutine(DownAll(needDownload, false));
        }

        //重试一次
        if (downloadFail > 0)
        {
            needDownload = new List<MyAsset>(downFailList);
            yield return StartCoroutine(DownAll(needDownload, false));
        }

        StartDown = false;

        // Failures block progress only if one of the last round's failed assets has mustDownMe set
        // to 1; other failed assets are left out and the check finishes.
        if (downloadFail > 0)
        {
            bool haveMustFile = false;
            for( int i = 0; i < downFailList.Count;i++ )
            {
                if(downFailList[i].mustDownMe == 1)
                {
                    haveMustFile = true;
                    break;
                }
            }

            if (haveMustFile)
            {
                objDownFailTip.SetActive(true);
                yield break;
            }
        }
        curUpdateType = EUpdateType._CheckAssetsOver;
    }

    /// <summary>
    /// Starts one DownAsset coroutine per asset and waits until DownloadOver reports every one
    /// finished. The running and failed counters reset only on the first pass.
    /// </summary>
    IEnumerator DownAll(List<MyAsset> needDown, bool isFirstDown)
    {
        this.downloadNeed = needDown.Count;   //需要下载的
        downFailList.Clear();

        downloadOver = false;
        if (downloadNeed == 0)
            downloadOver = true;

        downloadCurrent = 0;    //下载结束的
        if (isFirstDown)
        {
            downloadingCount = 0; //正在下载的
            downloadFail = 0;        //下载失败的
        }

        //开辟对应数量的下载
        for (int i = 0; i < needDown.Count; i++)
        {
            // New downloads wait while more than ten are open, so at most eleven run at once. They
            // also wait while the mobile-data prompt is pending.
            while (this.downloadingCount > 10 || this.bChangeTheNet) //同时下载的最大个数
            {
                yield return 1;
            }

            this.downloadingCount++;

            StartCoroutine(DownAsset(needDown[i],i));
        }

        // With an empty list downloadOver is already true, because DownloadOver would never be
        // called to set it.
        while (!downloadOver) //下载是否结束
        {
            yield return 1;
        }
    }

    string downProBase = string.Empty;
    /// <summary>
    /// Bytes received so far by each in-flight download, keyed by its list index; curDownFileList
    /// lists the indexes still running.
    /// </summary>
    Dictionary<int, uint> curWWWDownBytes = new Dictionary<int, uint>();
    List<int> curDownFileList = new List<int>();

    /// <summary>
    /// Progress equals finished bytes plus in-flight bytes. For example, with 1048576 finished,
    /// 524288 in flight and a 3145728 total, it shows "1.5M" of "3M", slider 0.5 and 50 percent.
    /// </summary>
    void SetCurDownProcess()
    {
        uint uTmp = 0;
        for (int i = 0; i < curDownFileList.Count; i++)
        {
            if (curWWWDownBytes.ContainsKey(curDownFileList[i]))
            {
                uTmp += curWWWDownBytes[curDownFileList[i]];
            }
        }

        string needDownOverMB = string.Empty;
        string curDownMB = string.Empty;

        // Totals above 1 MB are shown in M with up to two decimals; smaller totals are shown in
        // KB.
        if ((FileTotalByte / (1024*1024f)) > 1f)
        {
            float val = FileTotalByte / (1024*1024f);
            needDownOverMB = val.ToString("##.##") +"M";
            val = (curDownBytes + uTmp) / (1024*1024f);
            curDownMB = val.ToString("##.##") + "M";
        }
        else
        {
            needDownOverMB = (FileTotalByte / 1024f).ToString() + "KB";
            curDownMB = ((curDownBytes+uTmp) /1024).ToString()+"KB";
        }

        this.sliderProcess.value = ((curDownBytes+uTmp)*1.0f) / FileTotalByte;
        this.labProcess.text = string.Format(downProBase, Mathf.CeilToInt(this.sliderProcess.value * 100), curDownMB, needDownOverMB);            
    }

    /// <summary>
    /// Called exactly once per started DownAsset, either with null for success or with an error
    /// text; it keeps the counters DownAll waits on.
    /// </summary>
    void DownloadOver(MyAsset asset, string error = null)
    {
        downloadingCount--;
        downloadCurrent++;
        if (error == null) //下载成功添加数据
        {
            downloadTotalSuccess++;
            this.curDownBytes += asset.FileBytes;
            SetCurDownProcess();
        }
        else //下载失败添加数据
        {
            downloadFail++;
            downFailList.Add(asset);
            if (LOG.LogError)
                Debug.LogError(error);
        }

        //如果正在下载的都下载完了，而且下载的数量和需要下载的数量相同
        if (downloadingCount == 0 && downloadCurrent == downloadNeed)
        {
            // The round ends only when no download is still open and every asset of this round has
            // reported.
            downloadOver = true;
            needDownload.Clear();
            needDownload.AddRange(downFailList);
        }
    }

    int downloadTotalNeed = 0;//总共需要下载的
    int downloadTotalSuccess = 0;//成功下载的

    /// <summary>
    /// Set by the network poll and cleared by SureNetDown; while set, downloads pause and running
    /// ones abort.
    /// </summary>
    bool bChangeTheNet = false;
    bool downloadOver = false; //下载结束

    int downloadingCount = 0;//开辟的下载连接数量
    int downloadNeed = 0;    //需要下载的对象
    int downloadCurrent = 0; //当前下载完毕的对象
    int downloadFail = 0;    //下载失败的

    float FileTotalByte = 0;    //要下载需要更新文件的总大小
    uint curDownBytes = 0;       //当前已下载文件的大小


    //开启下载线程
    IEnumerator DownAsset(MyAsset asset, int index )
    {
        // Each asset starts with 60 seconds to show any progress; after the first progress the
        // stall limit becomes 240 seconds and restarts on every increase.
        float failTime = TIME_OUT;
        float filePro = 0;
         
        string url = resURL + asset.Path;
        
        url = Helper.GetNoCacheURL(url);
        
        curDownFileList.Add(index);

        WWW www = new WWW(url);

        while (!www.isDone)
        {
            failTime -= Time.deltaTime;

            // Live byte count read by SetCurDownProcess for the progress bar.
            this.curWWWDownBytes[index] = (uint)www.bytesDownloaded;

            if (www.progress > filePro)
            {
                filePro = www.progress;
                failTime = TIME_OUT * 4.0f; // 240 秒超时判定.
            }

            // Aborting on a network change counts as a failure, so the asset joins downFailList
            // for the retry rounds.
            if (failTime < 0.01f || bChangeTheNet)
            {
                this.DownloadOver(asset, "下载超时：" + url);
                www = null;
                yield break;
            }

            yield return 2;
        }

        // The loop already waited for completion, so this resumes right away.
        yield return www;

        this.curDownFileList.Remove(index);
        this.curWWWDownBytes.Remove(index);

        if (www.error == null)
        {
            SaveAsset(asset, www.bytes);
            DownloadOver(asset, null);
        }
        else
        {
            this.DownloadOver(asset, www.error + "\n地址:" + url);
        }

        www = null;
    }

    /// <summary>
    /// Ends the update screen: clears the hints and progress, switches app state, then loads the
    /// login scene.
    /// </summary>
    void UpdateOver()
    {
        bUpdateTips = false;
        labTip.text = UnitySingleton<DataManager>.Instance.GetString(2);
        objDownTip.SetActive(false);
        objProcess.SetActive(false);
        AppState.SetState(EAppState._02_DataInitialize);
        UnitySingleton<SceneManager>.Instance.GoLoginScene();
    }

    #endregion

    #region 工具方法

    /// <summary>
    /// 创建资源存储位置
    /// </summary>
    static void TryCreateSavePath()
    {
        if (!System.IO.Directory.Exists(Platform.Asset_PersistenSavePath))
        {
            System.IO.Directory.CreateDirectory(Platform.Asset_PersistenSavePath);
        }
    }

    /// <summary>
    /// 保存下载下来的资源
    /// </summary>
    /// <param name="asset"></param>
    /// <param name="bytes"></param>
    void SaveAsset(MyAsset asset, byte[] bytes)
    {
        // The save goes ahead only if the asset name resolves to a path inside the persistent
        // folder; otherwise it is logged and skipped.
        string savePath = Platform.Asset_PersistenSavePath;
        
        try
        {
            if (!IsInsideFolder(savePath, savePath + asset.Name))
            {
                if (LOG.LogError)
                    Debug.LogError("下载文件保存失败：" + asset.Name);
                return;
            }

            System.IO.FileStream fs = System.IO.File.Create(savePath + asset.Name);
            
            fs.Write(bytes, 0, bytes.Length);
            fs.Close();

            //1、设置资源位置为持久化路径
            AssetBundleManager.SetAssetPath(asset.Name, EAssetPathInfo.PersistenPath);

            //2、更新本地的资源版本
            localInfo.AddVersion(asset.Name, asset.Version);
            // The whole merged list is stored under K_XAL, which GetLocalInfo reads on the next
            // launch so this asset is not downloaded again.
            LocalSetting.SetData<XMLAssetList>("K_XAL", localInfo);
        }
        catch (Exception e)
        {
            if (LOG.LogError)
                Debug.LogError("下载文件保存失败：" + asset.Name);
            if (LOG.LogError)
                Debug.LogError(e);
        }
    }

    /// <summary>
    /// Resolves both paths to absolute form and adds a trailing separator to the base, so
    /// "/save2/x" does not match base "/save". The length check rejects the base folder itself.
    /// </summary>
    static bool IsInsideFolder(string baseFolder, string path)
    {
        string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
        if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()) && !fullBase.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            fullBase += Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(path);
        return fullPath.StartsWith(fullBase, StringComparison.Ordinal) && fullPath.Length > fullBase.Length;
    }
    #endregion
    #endregion

    #region Update End

    #region Movie System

    /// <summary>
    /// The key includes the base version, so the movie plays once per app version.
    /// </summary>
    string HaveBeenPlayMovie
    {
        get { return "HBPM@" + BaseData.GameBaseVersion; }
    }

    /// <summary>
    /// Skips straight to UpdateOver when the config disables function 30 or the movie was already
    /// played. Otherwise it adds a mobile or desktop player to the main camera and marks it as
    /// played right away.
    /// </summary>
    void PlayMovie()
    {
        if (!DataManager.AppConfig.FunctionCanUse(30))
        {
            OnMovieEnd();
            return;
        }

        string str = LocalSetting.GetString(HaveBeenPlayMovie);
        if (str == "1")
        {
            OnMovieEnd();
            return;
        }

        MovieBase movie = null;
        if (Application.isMobilePlatform)
            movie = Camera.main.gameObject.AddComponent<MyMovieMobile>();
        else
            movie = Camera.main.gameObject.AddComponent<MyMovie>();

        movie.Play(OnMovieEnd);
        LocalSetting.SetString(HaveBeenPlayMovie, "1");
        movie = null;
    }

    void OnMovieEnd()
    {
        UpdateOver();
    }

    #endregion

    #endregion

    /// <summary>
    /// Button handlers that resume waiting steps. TryAgain reloads the config for LoadAppConfig's
    /// loop, and TryDownAgain reruns the asset update. SureDown releases UpdateAssets' wait, and
    /// SureNetDown resumes paused downloads.
    /// </summary>
    public void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "TryAgain":
                {
                    UnitySingleton<DataManager>.Instance.LoadAppConfig(1.5f);
                    objTry.gameObject.SetActive(false);
                }
                break;
            case "TryDownAgain":
                {
                    objDownFailTip.SetActive(false);
                    // The earlier CheckAssets is still waiting for _CheckAssetsOver, which this
                    // rerun sets once no required asset fails.
                    StartCoroutine(UpdateAssets());
                }
                break;
            case "SureDown":
                {
                    this.StartDown = true;
                    objSureDownTip.SetActive(false);
                }
                break;
            case "SureNetDown":
                {
                    objNetCHangeTip.SetActive(false);
                    // Suppresses further mobile-data prompts for this update.
                    this.NowNotTipNet = true;
                    this.bChangeTheNet = false;
                }
                break;
        }
    }
}
