using UnityEngine;

public class UIStart:UIWindow{
    public static bool bStart = false;
    public static bool bDestory = false;
    void Update()
    {
        // Static flags let other code start the version check or destroy this window on its next
        // frame.
        if(bStart)
        {
            OnLogoEnd();
            bStart = false;
        }
        if(bDestory)
        {
            bDestory = false;
            DestroyImmediate(this.gameObject);
        }
    }
    public void OnLogoEnd()
    {
        AppState.AddListener(OnCheckVersion, EAppState._01_CheckVersion);
        AppState.SetState(EAppState._01_CheckVersion);
    }

    void OnCheckVersion(params object[] info)
    {
        //Direct to UICheckData.
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UICheckData);
    }

    /// <summary>
    /// Shows the logo; something outside this class sets bStart when the logo ends.
    /// </summary>
    void Start()
    {
        transform.FindChild("Logo").gameObject.SetActive(true);
    }
}
