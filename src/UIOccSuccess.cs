using Games.GlobeDefine;
using Games.OccupationStage;
using GameUtility;
using UnityEngine;

public class UIOccSuccess : UIWindow
{
    static string LabType = string.Empty;
    static int ModelID = 0;
    static float ModelY = 0;
    static float ModelS = 0;
    static string LabDes = string.Empty;
    static public bool IsSkillUp = false;

    private UILabel labType;
    private UILabel labDes;
    private Item_UIModelShow models;

    private bool bInit = false;
    private static float rotateY;

    private Player pMainModel;

    /// <summary>
    /// Only fills static fields. The values take effect the next time the window's Show runs.
    /// </summary>
    public static void ShowSuccessInfo(string typeString, int modelID, float modelY, float modelS, string DesString, float rotY)
    {
        LabType = typeString;
        ModelID = modelID;
        ModelY = modelY;
        ModelS = modelS;
        rotateY = rotY;
        LabDes = DesString;
    }

    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        labType = transform.FindChild("LabType").GetComponent<UILabel>();      
        labDes = transform.FindChild("LabDes").GetComponent<UILabel>();
        models = transform.FindChild("ModelPos/MPos").GetComponent<Item_UIModelShow>();
    }

    public override void Show()
    {
        Init();
        ShowInfo();
        base.Show();
    }

    private void ShowInfo()
    {
        labType.text = LabType;
        if (string.IsNullOrEmpty(LabDes))
        {
            labDes.gameObject.SetActive(false);
        }
        else
        {
            labDes.gameObject.SetActive(true);
            labDes.text = LabDes;
        }
        // A model ID of 0 means the player's own clone is shown instead of a model from the table.
        if (ModelID == 0)
        {
            ShowMainModel();
        }
        else
        {
            models.ShowModel(ModelID, ModelY, ModelS, 0, 8, rotateY, false);
        }
    }

    private void ShowMainModel()
    {
        // Any earlier clone is destroyed first, so repeated shows do not stack models.
        ClearModel();
        Global.MainCreateType = CreateType.NormalUse;
        pMainModel = UnitySingleton<PlayerManager>.Instance.CreateMainPlayerClone(777, RoleState.STATE_PEACE, false, ModelSpecialType.Type_UIRole);
        OnModelCraeteEnd();
    }

    private void ClearModel()
    {
        if (pMainModel != null)
        {
            DestroyObject(pMainModel.gameObject);
            pMainModel = null;
        }
    }

    private void OnModelCraeteEnd()
    {
        pMainModel.transform.parent = models.transform;
        pMainModel.gameObject.SetActive(true);
        pMainModel.name = "UI_001";
        pMainModel.transform.localScale = Vector3.one * 1.8f;
        pMainModel.transform.localPosition = Vector3.zero;
        // The holder's rotation is reset so the clone faces forward, whatever rotation was used
        // for a table model.
        models.transform.localRotation = Quaternion.identity;
        SZUIRenderQueueToWidget mod = pMainModel.gameObject.AddComponent<SZUIRenderQueueToWidget>();
        mod.renderoffset = 1;
        mod.CHangeWIthNew();
    }

    public override void Hide()
    {
        // When IsSkillUp is set, closing this window opens the skill awakening window for stage
        // 1's after-skill. If stage 1's info is missing, the window stays open and the flag is
        // left set.
        if (UIOccSuccess.IsSkillUp)
        {
            OccstageupStageInfo info = UnitySingleton<DataManager>.Instance.GetAwakeStepInfo(1);
            if (info == null)
                return;
            OccstageupStageSkill sinfo = info.GetMySkill();
            UISkillAwakeUp.skillID = sinfo.AfterID;
            UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UISkillAwakeUp);
        }


        IsSkillUp = false;
        base.Hide();
    }
}
