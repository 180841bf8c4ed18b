/*
 * A UI row for one genie evolution entry. SetData caches the entry's ID and unlock prerequisite
 * from its table row. refreshMe then picks the state text from the player's unlock status and the
 * prerequisite's level, and ticks the row when its ID equals the shown one. A click records the
 * row's ID as the one to show.
 */
using Package;

using ProtoTable;
using UnityEngine;

public class ItemGenieEvo : MonoBehaviour
{
    private uint myEvoID;

    private UILabel labName;

    private UILabel labState;

    private GameObject objCheck;

    private GameObject objRed;

    private uint EvoOpenID;

    private uint EvoOpenLv;

    private bool bInit = false;

    /// <summary>
    /// Child parts are looked up once per instance, so any public method may be called first.
    /// </summary>
    private void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        labState = transform.FindChild("Lab_State").GetComponent<UILabel>();
        objCheck = transform.FindChild("check").gameObject;
        objRed = transform.FindChild("sprRed").gameObject;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetCheckState(uint CurShowEvoID)
    {
        this.InitComponent();
        objCheck.SetActive(myEvoID == CurShowEvoID);
    }
    public void SetData(GenieEvo rsi, uint curUseEvoID, uint CurShowEvoID)
    {
        this.InitComponent();
        labName.text = DataManager.Instance.GetString(rsi.NameIndex);
        EvoOpenID = rsi.UnLockPreID;
        EvoOpenLv = rsi.UnLockPreLv;
        
        myEvoID = rsi.ID;

        refreshMe(curUseEvoID,CurShowEvoID);
    }

    public void refreshMe(uint curUseEvoID, uint CurShowEvoID)
    {
        // Reads myEvoID, EvoOpenID and EvoOpenLv, so SetData must run first; before that they are
        // zero. A row never set (a hidden one) still has its parts looked up.
        this.InitComponent();
        bool bLock = (!PlayerManager.Instance.MainPlayer.GenieEvoIsUnlock(myEvoID));
        // Cleared up front so a row that was ready to unlock before a refresh does not keep the
        // red marker.
        objRed.SetActive(false);
        if (bLock)
        {
            uint IconIDLv = PlayerManager.Instance.MainPlayer.GetGenieEvoLv(EvoOpenID);
            // Reaching the level exactly counts: prerequisite at level 3 with EvoOpenLv 3 shows
            // the red marker, while level 2 does not.
            if (IconIDLv >= EvoOpenLv)
            {
                labState.text = DataManager.Instance.GetString(501525);
                objRed.SetActive(true);
            }
            else
            {
                labState.text = DataManager.Instance.GetString(501403);
            }
        }
        else
        {
            // An unlocked row shows one text when it is the evolution in use and another
            // otherwise.
            if (curUseEvoID == myEvoID)
            {
                labState.text = DataManager.Instance.GetString(501404);
            }
            else
            {
                labState.text = DataManager.Instance.GetString(501402);
            }
        }

        SetCheckState(CurShowEvoID);
    }

    void OnClick()
    {
        // A zero ID, as left when SetData never ran, makes the click do nothing.
        if (myEvoID > 0)
        {
            UIGenieEvolution.WantShowEvoID = myEvoID;
        }
    }
}
