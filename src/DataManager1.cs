using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// DataManager's start: the string table and the app config.
/// </summary>
public partial class DataManager : UnitySingleton<DataManager>, IManager
{
    const string K_AppConfig = "K_AppConfig";

    public static XMLAppConfig AppConfig = null;
    /// <summary>
    /// Set when a load of the app config fails; UICheckData clears it when it handles the failure.
    /// </summary>
    public static bool bAppConfigFailed = false;
    /// <summary>
    /// Set once the app config has been asked of its address again after the first failure; a
    /// failure after that falls back to the last saved config.
    /// </summary>
    public static bool ReadAppConfigNormalAddress = false;

    public Dictionary<int, string> LanguageData = new Dictionary<int, string>();

    /// <summary>
    /// The products that can be bought; empty until a recharge table is loaded.
    /// </summary>
    public RechargeConfig rechargeConfig = new RechargeConfig();

    public bool Init()
    {
        return true;
    }

    /// <summary>
    /// Reminds the player of timed activities when their states change. The reminder's view and
    /// data are not in this build, so there is no reminder to give.
    /// </summary>
    public void GetTimeActInfoRemind()
    {
    }

    /// <summary>
    /// Loads what the start needs first: the string table, then the app config.
    /// </summary>
    public void LoadFirst()
    {
        LoadStringTable();
        StartCoroutine(_LoadAppConfig(0, BaseData.URLAppConfig));
    }

    void LoadStringTable()
    {
        string lang = string.IsNullOrEmpty(BaseData.Language) ? "cn" : BaseData.Language;
        StringTable table = MyXML.LoadXml<StringTable>(Application.streamingAssetsPath + "/String_" + lang + ".xml", true);
        if (table == null)
        {
            if (LOG.LogError)
                Debug.LogError("string table missing: " + lang);
            return;
        }
        LanguageData.Clear();
        for (int i = 0; i < table.Items.Count; i++)
            LanguageData[table.Items[i].ID] = table.Items[i].Text;
    }

    /// <summary>
    /// Asks for the app config again after delay seconds, at the backup address when BaseConfig
    /// names one.
    /// </summary>
    public void LoadAppConfig(float delay)
    {
        ReadAppConfigNormalAddress = true;
        string url = string.IsNullOrEmpty(BaseData.URLAppBackConfig) ? BaseData.URLAppConfig : BaseData.URLAppBackConfig;
        StartCoroutine(_LoadAppConfig(delay, url));
    }

    IEnumerator _LoadAppConfig(float delay, string url)
    {
        if (delay > 0)
            yield return new WaitForSeconds(delay);
        WWW www = new WWW(Helper.GetNoCacheURL(url));
        yield return www;
        XMLAppConfig config = null;
        if (www.error == null)
        {
            try
            {
                config = MyXML.LoadData<XMLAppConfig>(www.text);
            }
            catch (System.Exception e)
            {
                if (LOG.LogError)
                    Debug.LogError(e);
            }
        }
        else if (LOG.LogError)
        {
            Debug.LogError("app config: " + www.error + " url:" + url);
        }
        if (config == null)
        {
            bAppConfigFailed = true;
            yield break;
        }
        AppConfig = config;
        LocalSetting.SetString(K_AppConfig, www.text);
    }

    /// <summary>
    /// Takes the app config saved by the last successful load; false when none was saved.
    /// </summary>
    public bool ReadMyLastLocalAppconfig()
    {
        string text = LocalSetting.GetString(K_AppConfig);
        if (string.IsNullOrEmpty(text))
            return false;
        AppConfig = MyXML.LoadData<XMLAppConfig>(text);
        return AppConfig != null;
    }

    public string GetString(int id)
    {
        string text;
        if (LanguageData.TryGetValue(id, out text))
            return text;
        if (LOG.LogError)
            Debug.LogError("Not find this id string " + id);
        return string.Empty;
    }

    /// <summary>
    /// The ids from first to last that the string table holds.
    /// </summary>
    public List<int> GetStringListByID(int first, int last)
    {
        List<int> ids = new List<int>();
        for (int id = first; id <= last; id++)
        {
            if (LanguageData.ContainsKey(id))
                ids.Add(id);
        }
        return ids;
    }

    /// <summary>
    /// The store id (productName) of the recharge product that gives that many gems; empty when
    /// none does.
    /// </summary>
    public string GetProductNameByGem(int gemNum)
    {
        for (int i = 0; i < rechargeConfig.qualityList.Count; i++)
        {
            if (rechargeConfig.qualityList[i].GemNum == gemNum)
                return rechargeConfig.qualityList[i].productName;
        }
        return string.Empty;
    }
}
