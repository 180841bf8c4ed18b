/*
 * Loads Unity asset bundles through WWW downloads, keeps each loaded bundle with a reference
 * count, and releases a bundle when its count falls to zero. A public load call starts or joins a
 * download through LoadAssetBundleInternal, expands dependencies from the manifest, and queues a
 * load operation. The component's Update then turns finished downloads into LoadedAssetBundle
 * entries and advances each queued operation until its Update returns false. All bookkeeping lives
 * in static dictionaries keyed by bundle name, so every instance and every static caller share one
 * state. Init waits for the manifest operation before it starts the other loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Awake on any instance overwrites LocalRootPath and starts Init. The static maps are not reset,
/// so state left by an earlier instance carries over.
/// </summary>
public class AssetBundleManager : MonoBehaviour
{
    private List<string> keysToRemove = new List<string>();
    private List<string> keysUnload = new List<string>();
    private const float MaxTime = 15f;
    /// <summary>
    /// Holds the root folder chosen for each name and is read by GetAssetPath. A name that was
    /// never set falls back to Platform.Asset_LocalPath.
    /// </summary>
    static Dictionary<string, EAssetPathInfo> assetsPathInfo = new Dictionary<string, EAssetPathInfo>();
    static string LocalRootPath = string.Empty;//本地包路径

    public static AssetLoader loader;
    /// <summary>
    /// 按名称设置资源
    /// </summary>
    public static void SetAssetPath(string name, EAssetPathInfo path)
    {
        // Uses indexer assignment, so a second call for the same name replaces the earlier choice
        // instead of throwing.
        assetsPathInfo[name] = path;
    }
    /// <summary>
    /// 按名称返回资源位置
    /// </summary>
    /// <param name="assetName"></param>
    /// <returns></returns>
    public static string GetAssetPath(string assetName)
    {
        // Only LocalSourcePath and PersistenPath are told apart. For example, after
        // SetAssetPath("b.shader.unity3d", EAssetPathInfo.PersistenPath) the shader bundle is read
        // from Platform.Asset_PersistenSoucePath, while every other value resolves to
        // Platform.Asset_LocalPath.
        if (assetsPathInfo.ContainsKey(assetName))
        {
            if (assetsPathInfo[assetName] == EAssetPathInfo.LocalSourcePath)
            {
                return Platform.Asset_LocalPath;
            }
            else if (assetsPathInfo[assetName] == EAssetPathInfo.PersistenPath)
            {
                return Platform.Asset_PersistenSoucePath;
            }
            else
            {
                return Platform.Asset_LocalPath;
            }
        }
        else
        {
            return Platform.Asset_LocalPath;
        }
    }
    static float AutoClearTime = 60f;
    static bool bAutoClear = false;
    static string[] m_Variants = new string[] { };
    static AssetBundleManifest m_AssetBundleManifest = null;
    /// <summary>
    /// Holds bundles that finished downloading, with their reference counts. Update is the only
    /// place that adds entries, and UnloadAssetBundleInternal removes an entry when its count
    /// reaches zero.
    /// </summary>
    static Dictionary<string, LoadedAssetBundle> m_LoadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
    /// <summary>
    /// Holds in-flight downloads. Update removes each one once it reports an error or is done.
    /// </summary>
    static Dictionary<string, WWW> m_DownloadingWWWs = new Dictionary<string, WWW>();
    /// <summary>
    /// The users of each bundle being downloaded: its count once it is loaded.
    /// </summary>
    static Dictionary<string, int> m_DownloadingReferences = new Dictionary<string, int>();
    /// <summary>
    /// Nothing in this class removes an entry, so a bundle whose download failed keeps reporting
    /// its error from GetLoadedAssetBundle.
    /// </summary>
    static Dictionary<string, string> m_DownloadingErrors = new Dictionary<string, string>();
    /// <summary>
    /// Update polls these operations every frame, and an operation leaves the list when its own
    /// Update returns false.
    /// </summary>
    static List<AssetBundleLoadOperation> m_InProgressOperations = new List<AssetBundleLoadOperation>();
    /// <summary>
    /// Stores the dependency list of a main bundle. It is recorded when the bundle's download
    /// starts and removed when the bundle is fully unloaded.
    /// </summary>
    static Dictionary<string, string[]> m_Dependencies = new Dictionary<string, string[]>();

    /// <summary>
    /// 主要的程序入口点
    /// </summary>
    void Awake()
    {
        // A loader already set by another instance is reused, so only the first manager adds an
        // AssetLoader.
        if (loader == null)
        {
            loader = base.gameObject.AddComponent<AssetLoader>();
        }
        LocalRootPath = Platform.Asset_LocalPath;
        StartCoroutine(Init());
    }
    /// <summary>
    /// 初始化资源管理器
    /// </summary>
    /// <returns></returns>
    IEnumerator Init()
    {
        if (LOG.Log)
        {
            Debug.Log("AssetBundleManager Start ...");
        }
        // The manifest bundle is requested without dependency loading, because resolving
        // dependencies needs the manifest itself.
        AssetBundleLoadManifestOperation request = Initialize(Platform.AssetsBundleFolder());
        if (request == null && LOG.LogError)
            Debug.LogError("static AssetBundleManifest 失败");
        // Yielding on the nested coroutine suspends Init until the manifest operation finishes, so
        // the loads below start only after it.
        yield return StartCoroutine(request);
        if (LOG.Log)
        {
            Debug.Log("AssetBundleManager Initialize 成功.");
        }
        
        AppState.SetState(EAppState._00_StartScene, 40);
        UnitySingleton<DataManager>.Instance.LoadFirst();
        // These five coroutines run concurrently, and Init ends without waiting for any of them.
        StartCoroutine(loader.Load("b.uicommon.unity3d", "uicommon", typeof(GameObject), null));
        StartCoroutine(loader.Load("b.dfont.unity3d", "dfont", typeof(GameObject), null));
        StartCoroutine(loader.Load("b.goodsicon.unity3d", "goodsicon", typeof(GameObject), null));
        StartCoroutine(loader.LoadAllBase("b.shader.unity3d", "shader"));
        StartCoroutine(loader.LoadAllBase("b.effect.unity3d", "effect"));
    }

    /// <summary>
    /// 资源管理器初始化，清单管理器
    /// </summary>
    /// <param name="manifestAssetBundleName"></param>
    /// <returns></returns>
    static AssetBundleLoadManifestOperation Initialize(string manifestAssetBundleName)
    {
        // Passing isLoadingAssetBundleManifest as true skips both the remap and LoadDependencies.
        // LoadDependencies would otherwise log an error, because m_AssetBundleManifest is still
        // null at this point.
        LoadAssetBundle(manifestAssetBundleName, false, true);
        var operation = new AssetBundleLoadManifestOperation(manifestAssetBundleName, "AssetBundleManifest", typeof(AssetBundleManifest));
        m_InProgressOperations.Add(operation);
        return operation;
    }
    /// <summary>
    /// 根据自带的Dictionary找到并返回一个LoadedAssetBundle
    /// 再判断这个LoadedAssetBundle是否被破坏，是则返回默认的LoadedAssetBundle
    /// </summary>
    /// <param name="assetBundleName">资源文件名</param>
    /// <param name="error">错误信息</param>
    /// <returns></returns>
    public static LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error)
    {
        // A recorded download error takes precedence: error is filled in and null is returned.
        // Otherwise a null result means the bundle, or one of its dependencies, has not finished
        // downloading.
        if (m_DownloadingErrors.TryGetValue(assetBundleName, out error))
            return null;

        LoadedAssetBundle bundle = null;
        m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle);
        if (bundle == null)
            return null;
        string[] dependencies = null;
        if (!m_Dependencies.TryGetValue(assetBundleName, out dependencies))
            return bundle;

        // A dependency that is still downloading makes the whole result null. A dependency with a
        // recorded error returns the main bundle with error filled in, so a non-null result can
        // come with a non-null error.
        foreach (var dependency in dependencies)
        {
            if (m_DownloadingErrors.TryGetValue(dependency, out error))
                return bundle;
            LoadedAssetBundle dependentBundle;
            m_LoadedAssetBundles.TryGetValue(dependency, out dependentBundle);
            if (dependentBundle == null)
                return null;
        }

        return bundle;
    }
    /// <summary>
    /// 异步加载资源
    /// </summary>
    /// <param name="assetBundleName">资源的Bundle</param>
    /// <param name="assetName">资源文件名</param>
    /// <param name="type">要加载的资源类型</param>
    /// <param name="needLoadDependencies">加载主资源时依赖也加载</param>
    /// <returns></returns>
    public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type, bool needLoadDependencies = true)
    {
        // A null or empty name returns null before anything is downloaded or counted.
        if (string.IsNullOrEmpty(assetName))
        {
            if (LOG.LogError)
            {
                Debug.LogError("资源名不正确 :" + type);
            }
            return null;
        }

        AssetBundleLoadAssetOperation operation = null;
        // The bundle's count is raised, or its download started, before the operation is queued,
        // so each call needs its own UnloadAssetBundle to release it. Only the asset name is
        // lowercased; the bundle name is passed unchanged.
        LoadAssetBundle(assetBundleName, needLoadDependencies);
        operation = new AssetBundleLoadAssetOperationFull(assetBundleName, assetName.ToLower(), type,false);
        m_InProgressOperations.Add(operation);


        return operation;
    }

    /// <summary>
    /// 异步加载场景
    /// </summary>
    /// <param name="assetBundleName"></param>
    /// <param name="levelName"></param>
    /// <param name="isAdditive"></param>
    /// <returns></returns>
    public static AssetBundleLoadOperation LoadLevelAsync(string assetBundleName, string levelName, bool isAdditive = false)
    {
        AssetBundleLoadOperation operation = null;
        // Scenes always load their dependencies, through the default argument.
        LoadAssetBundle(assetBundleName);
        operation = new AssetBundleLoadLevelOperation(assetBundleName, levelName, isAdditive);
        m_InProgressOperations.Add(operation);

        return operation;
    }

    //加载Bundle下以assetName做开头的所有资源
    //按名称加载，一般同类资源的打包到一起加载
    //assetsname 为该Bundle名加上该Bundle下的“_XX_Name”的，XX为模块名称大写加下划线
    public static AssetBundleLoadAssetOperation LoadAllAssetAsync(string assetBundleName, string assetName, Type type, bool needLoadDependencies = true)
    {
        if (string.IsNullOrEmpty(assetName))
        {
            if (LOG.LogError)
            {
                Debug.LogError("资源名不正确 :" + type);
            }
            return null;
        }

        AssetBundleLoadAssetOperation operation = null;
        LoadAssetBundle(assetBundleName, needLoadDependencies);
        // Matches LoadAssetAsync except for the last constructor argument, which is true here and
        // false there.
        operation = new AssetBundleLoadAssetOperationFull(assetBundleName, assetName.ToLower(), type, true);
        m_InProgressOperations.Add(operation);


        return operation;
    }
    /// <summary>
    /// 加载预备调用函数
    /// </summary>
    /// <param name="assetBundleName"></param>
    /// <param name="needLoadDependencies"></param>
    /// <param name="isLoadingAssetBundleManifest"></param>
    protected static void LoadAssetBundle(string assetBundleName, bool needLoadDependencies = true, bool isLoadingAssetBundleManifest = false)
    {
        if (!isLoadingAssetBundleManifest)
        {
            // RemapVariantName returns its input, so the name is passed on unchanged.
            assetBundleName = RemapVariantName(assetBundleName);
        }

        /// 加载资源
        var isAlreadyProcessed = LoadAssetBundleInternal(assetBundleName);

        // Dependencies are expanded only when this call started a new download. A repeat request
        // for a loaded or downloading bundle raises only the main count, so each dependency gains
        // one reference per download of the main bundle. UnloadAssetBundle matches this by
        // releasing the dependencies once.
        if (needLoadDependencies && !isAlreadyProcessed && !isLoadingAssetBundleManifest)
        {
            LoadDependencies(assetBundleName);
        }
    }
    /// <summary>
    /// 通过资源包名，获取资源包所在的位置
    /// </summary>
    /// <param name="assetBundleName"></param>
    /// <returns></returns>
    protected static string RemapVariantName(string assetBundleName)
    {
        return assetBundleName;
    }
    /// <summary>
    /// 附带
    /// </summary>
    /// <param name="assetBundleName"></param>
    /// <returns></returns>
    protected static bool LoadAssetBundleInternal(string assetBundleName)
    {
        // A bundle that is already loaded gains one user, and the method returns true, which tells
        // LoadAssetBundle not to expand dependencies again.
        if (m_LoadedAssetBundles.ContainsKey(assetBundleName) && m_LoadedAssetBundles[assetBundleName] != null)
        {
            m_LoadedAssetBundles[assetBundleName].ReferencedCount++;
            return true;
        }

        // If a download is already running, no new request is made; the user is counted when the
        // download completes.
        if (m_DownloadingWWWs.ContainsKey(assetBundleName))
        {
            m_DownloadingReferences[assetBundleName]++;
            return true;
        }

        WWW download = null;
        // The root folder from GetAssetPath is joined directly to the bundle name with no
        // separator added, for example Platform.Asset_LocalPath + "b.effect.unity3d".
        string url = GetAssetPath(assetBundleName) + assetBundleName;
        download = new WWW(url);
        m_DownloadingWWWs.Add(assetBundleName, download);
        // The requester is counted as the first user. Update copies this count into the
        // LoadedAssetBundle when the download completes.
        m_DownloadingReferences[assetBundleName] = 1;
        return false;
    }

    protected static void LoadDependencies(string assetBundleName)
    {
        if (m_AssetBundleManifest == null)
        {
            if (LOG.LogError)
            {
                Debug.LogError("Please initialize AssetBundleManifest by calling AssetBundleManager.Initialize()");
            }
            return;
        }
        // GetAllDependencies returns both direct and indirect dependencies, so each one is loaded
        // here by LoadAssetBundleInternal with no further recursive expansion.
        string[] dependencies = m_AssetBundleManifest.GetAllDependencies(assetBundleName);
        if (dependencies.Length == 0)
            return;
        for (int i = 0; i < dependencies.Length; i++)
            dependencies[i] = RemapVariantName(dependencies[i]);
        // An existing record is kept, so the array stored first is the one that UnloadDependencies
        // later walks.
        if (!m_Dependencies.ContainsKey(assetBundleName))
        {
            m_Dependencies.Add(assetBundleName, dependencies);
        }

        foreach (var dependency in dependencies)
        {
            // Each dependency is counted or downloaded the same way as a main bundle. A failed
            // dependency shows up only later, in m_DownloadingErrors.
            LoadAssetBundleInternal(dependency);
        }
    }
    #region 步步为营
    void Update()
    {
        // The auto-clear countdown runs every frame, whether or not any downloads are pending.
        _UpdateAutoClear();
        if (m_DownloadingWWWs.Count > 0)
        {
            keysToRemove.Clear();
            // Finished keys are collected in keysToRemove and removed after the loop, because a
            // Dictionary cannot be modified while it is being enumerated.
            var keys = m_DownloadingWWWs.GetEnumerator();

            while (keys.MoveNext())
            {
                var current = keys.Current;
                // The error is checked before isDone, so a failed download is recorded and dropped
                // without creating a LoadedAssetBundle. Only the first error for a name is kept.
                if (current.Value.error != null)
                {
                    if (!m_DownloadingErrors.ContainsKey(current.Key))
                    {
                        m_DownloadingErrors.Add(current.Key, current.Value.error);
                        if (LOG.LogError)
                        {
                            Debug.LogError("Download Error：[" + current.Key + "] : " + current.Value.error);
                        }
                    }
                    keysToRemove.Add(current.Key);
                }
                else if (current.Value.isDone)
                {
                    // The new entry counts every request made while it downloaded.
                    LoadedAssetBundle loaded = new LoadedAssetBundle(current.Key, current.Value.assetBundle);
                    // For example, two LoadAssetAsync calls for one bundle during the same
                    // download leave m_DownloadingReferences at 2. The entry then starts with
                    // ReferencedCount 2 and needs two UnloadAssetBundle calls to release it.
                    loaded.ReferencedCount = m_DownloadingReferences[current.Key];
                    m_LoadedAssetBundles.Add(current.Key, loaded);
                    keysToRemove.Add(current.Key);
                }
            }

            for (int i = 0; i < keysToRemove.Count; i++)
            {
                WWW w = m_DownloadingWWWs[keysToRemove[i]];
                m_DownloadingWWWs.Remove(keysToRemove[i]);
                // The pending count is removed together with the WWW, because the loaded entry now
                // holds the count.
                m_DownloadingReferences.Remove(keysToRemove[i]);
                w.Dispose();
            }
        }

        // The index advances only when an operation stays in the list, because RemoveAt shifts the
        // next operation into position i. Count is re-read on each pass, so operations added
        // during the loop are also reached in this frame.
        for (int i = 0; i < m_InProgressOperations.Count; )
        {
            if (!m_InProgressOperations[i].Update())
            {
                m_InProgressOperations.RemoveAt(i);
            }
            else
            {
                i++;
            }
        }
    }
    #endregion
    #region 自动清理
    public static void StartAutoClear()
    {
        // The countdown restarts from OtherSetting.AutoClearAssetTime each time auto clear is
        // turned on, which replaces the initial value of 60.
        AutoClearTime = OtherSetting.AutoClearAssetTime;
        bAutoClear = true;
    }
    public static void EndAutoClear()
    {
        bAutoClear = false;
    }
    private static void _UpdateAutoClear()
    {
        if (bAutoClear)
        {
            // For example, with AutoClearAssetTime at 30 and frames of 0.02 s, the counter reaches
            // 0.01 or less after about 1500 frames. It then resets to 30 and
            // Resources.UnloadUnusedAssets runs.
            AutoClearTime -= Time.deltaTime;
            if (AutoClearTime <= 0.01f)
            {
                AutoClearTime = OtherSetting.AutoClearAssetTime;
                Resources.UnloadUnusedAssets();//执行无用资源清理，但影响游戏对象暂停几秒
            }
        }
    }
    #endregion
    /// <summary>
    /// 卸载
    /// </summary>
    /// <param name="assetBundleName"></param>
    public static void UnloadAssetBundle(string assetBundleName)
    {
        // The main bundle is released first. Its dependencies were referenced once, by the load
        // that started its download, so they are released once its last user has gone.
        UnloadAssetBundleInternal(assetBundleName);
        // Dependencies are released only when this call removed the main bundle. While other users
        // of the main bundle remain, its dependencies stay counted.
        if (!m_LoadedAssetBundles.ContainsKey(assetBundleName))
            UnloadDependencies(assetBundleName);
    }
    /// <summary>
    /// 卸载依赖
    /// </summary>
    /// <param name="assetBundleName"></param>
    protected static void UnloadDependencies(string assetBundleName)
    {

        string[] dependencies = null;
        // A bundle with no recorded dependencies, or whose record was already removed, releases
        // nothing further.
        if (!m_Dependencies.TryGetValue(assetBundleName, out dependencies))
            return;

        foreach (var dependency in dependencies)
        {
            UnloadAssetBundleInternal(dependency);
        }

        // The record is dropped with the main bundle; the next load of it records them again.
        m_Dependencies.Remove(assetBundleName);
    }
    /// <summary>
    /// 附带
    /// </summary>
    /// <param name="assetBundleName"></param>
    protected static void UnloadAssetBundleInternal(string assetBundleName)
    {
        // Nothing is decremented if the bundle is not loaded; its dependencies' state does not matter.
        LoadedAssetBundle bundle;
        if (!m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle) || bundle == null)
            return;

        // The pre-decrement releases the bundle exactly when the count goes from 1 to 0.
        // Unload(false) frees the bundle itself but keeps alive any assets already loaded from it.
        if (--bundle.ReferencedCount == 0)
        {
            if (bundle.assetBundle != null)
                bundle.assetBundle.Unload(false);
            m_LoadedAssetBundles.Remove(assetBundleName);
        }
    }
    /// <summary>
    /// Variants
    /// </summary>
    public static string[] Variants
    {
        get { return m_Variants; }
        set { m_Variants = value; }
    }
    /// <summary>
    /// 设置资源清单
    /// </summary>
    public static AssetBundleManifest AssetBundleManifestObject
    {
        // This setter is the only place that assigns m_AssetBundleManifest. Until it is set,
        // LoadDependencies logs an error and loads no dependencies.
        set { m_AssetBundleManifest = value; }
    }
}
public enum DownLoadState
{
    empty,
    subpageStart,
    subpageSuccess,
    subpageFail,
    subpageEnd,
    wwwDownloadStart,
    filedownloadFail,
    fileDownloadSuccess,
    wwwDownloadEnd,
    loadStart,
    fileLoadSuccess,
    fileLoadFail,
    loadEnd,
}
//资源存放的位置，对应的根目录目前按包名遍历，固定存储
public enum EAssetPathInfo
{
    LocalSourcePath,//对应 Plat.Asset_Path本地资源 ，一般指Assets/StreamingAssets//Assets/StreamingAssets/0.1
    /// <summary>
    /// GetAssetPath does not match LocalAssetPath or CustomPath, so both resolve to
    /// Platform.Asset_LocalPath, the same as LocalSourcePath.
    /// </summary>
    LocalAssetPath,//对应Platform.Asset_LocalPath资源路径, 
    //自定义资源路径，自己patch版本可以指定路径 Application.persistentDataPath +"/Version的路径/"
    CustomPath,
    PersistenPath,//对应PersitentPath的资源路径,用于将资源另外的处理..
}
/// <summary>
/// Stores and ref counts the loaded AssetBundle object.
/// </summary>
public class LoadedAssetBundle
{
    public AssetBundle assetBundle;
    /// <summary>
    /// The constructor sets this to 1, and Update then overwrites it with the count gathered during
    /// the download. UnloadAssetBundleInternal drops the entry when it reaches 0.
    /// </summary>
    public int ReferencedCount;
    public static Dictionary<string, object> asset = new Dictionary<string, object>();
    public static Dictionary<string, int> assetCount = new Dictionary<string, int>();
    public static Dictionary<string, List<string>> bundleDic = new Dictionary<string, List<string>>();
    public static Dictionary<string, List<string>> transformDic = new Dictionary<string, List<string>>();
    public LoadedAssetBundle(string major, AssetBundle assetBundle)
    {
        this.assetBundle = assetBundle;
        ReferencedCount = 1;
    }
}
