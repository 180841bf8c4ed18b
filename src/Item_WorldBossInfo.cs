using UnityEngine;
using GameData;

public class Item_WorldBossInfo : MonoBehaviour
{
    UISprite sprIcon;
    UISprite sprDeath;
    UILabel labLv;
    UILabel labName;
    UILabel labState;

    GameObject objCare;
    GameObject objCheck;

    int CurBossID;
    bool bInit = false;

    bool bTimeGo = false;
    int RefreshTime = 0;

    float useTime = 1f;

    void InitComponent()
    {
        if (bInit) return;
        bInit = true;
        sprIcon = transform.FindChild("SprIcon").GetComponent<UISprite>();
        labLv = transform.FindChild("LabLv").GetComponent<UILabel>();
        labName = transform.FindChild("LabName").GetComponent<UILabel>();
        labState = transform.FindChild("LabState").GetComponent<UILabel>();
        sprDeath = transform.FindChild("ObjDeath").GetComponent<UISprite>();
        objCare = transform.FindChild("ObjIsCare").gameObject;
        objCheck = transform.FindChild("ObjCheck").gameObject;

        // The level label grows with its text, so the name below is placed from the level's
        // printed width.
        labLv.overflowMethod = UILabel.Overflow.ResizeFreely;
        labLv.transform.localPosition = new Vector3(-65f, 28f, 0f);
    }

    public void SetData(MyBossInfo mbi, int cID)
    {
        InitComponent();
        gameObject.SetActive(true);
        if (mbi == null)
        {
            Hide();
            return;
        }
        CurBossID = mbi.Index;
        sprIcon.spriteName = mbi.BossIconName;
        sprDeath.spriteName = mbi.BossIconName;
        labLv.text = "LV."+ mbi.BossLv;
        labName.text = UnitySingleton<DataManager>.Instance.GetString(mbi.NameIndex);
        // The name starts just after the level text. For example a level label 40 wide puts the
        // name at x=-10.
        labName.transform.localPosition = new Vector3(-50 + (int)labLv.printedSize.x, 28f);
        var boss_info = UnitySingleton<ActiveManager>.Instance.GetBossServerData((uint)mbi.Index);
        objCare.SetActive(boss_info.bIsinterest == 1);
        // An end time of 0 or one already past means the boss is up, so the countdown and death
        // icon are off.
        if (boss_info.endtime ==0 || Global.ServerTimeForSecond >= boss_info.endtime)
        {
            labState.text = UnitySingleton<DataManager>.Instance.GetString(98705);
            sprDeath.gameObject.SetActive(false);
            bTimeGo = false;
        }
        else
        {
            bTimeGo = true;
            sprDeath.gameObject.SetActive(true);
            // The countdown starts from whole seconds left and is then ticked locally, not re-read
            // from the server.
            RefreshTime = (int)(boss_info.endtime- Global.ServerTimeForSecond);
            labState.text = MySingleton<Helper>.Instance.SetLastTimeShow(RefreshTime);
        }
        CheckMe(cID);
    }

    //------------------------------------------------------
    void FixedUpdate()
    {
        UpdateTime();
    }

    void UpdateTime()
    {
        if (bTimeGo)
        {
            useTime -= Time.deltaTime;
            // One second is taken off each time about a second has gone by; when it reaches 0 the
            // boss is shown as up again.
            if(useTime<=0.0001f)
            {
                useTime = 1f;
                RefreshTime--;
                labState.text = MySingleton<Helper>.Instance.SetLastTimeShow(RefreshTime);

                if(RefreshTime <=0)
                {
                    bTimeGo = false;
                    sprDeath.gameObject.SetActive(false);
                    labState.text = UnitySingleton<DataManager>.Instance.GetString(98705);
                }
            }
        }
    }

    public void CheckMe(int cID)
    {
        InitComponent();
        objCheck.SetActive(CurBossID == cID);
    }

    /// <summary>
    /// CurBossID is cleared so that RefreshMe and OnClick skip a hidden slot.
    /// </summary>
    public void Hide()
    {
        CurBossID = 0;
        gameObject.SetActive(false);
    }

    public void RefreshMe(int cID)
    {
        if (CurBossID != 0)
        {
            SetData(UnitySingleton<DataManager>.Instance.GetMyBOSSInfo(CurBossID), cID);
        }
    }

    void OnClick()
    {
        if (CurBossID > 0)
            UIWorldBoss.WantShowBossID = CurBossID;
    }
}
