using UnityEngine;
/// <summary>
/// 宠物技能详细信息
/// </summary>
public class UIPetSkillDesc : MonoBehaviour
{
    //下一级技能
    private GameObject objNext, objMax;
    private UILabel labCurName, labCurDesc, labNextName,labNextDesc, labNeed;

    private bool bInit = false;

    void InitComponent() 
    {
        if (bInit) return;
        bInit = true;
        objNext = transform.FindChild("ObjN").gameObject;
        objMax = transform.FindChild("_LabMax").gameObject;
        labCurName = transform.FindChild("Lab_CName").GetComponent<UILabel>();
        labCurDesc = transform.FindChild("Lab_CDesc").GetComponent<UILabel>();
        labNextName = objNext.transform.FindChild("Lab_NName").GetComponent<UILabel>();
        labNextDesc = objNext.transform.FindChild("Lab_NDesc").GetComponent<UILabel>();
        labNeed = objNext.transform.FindChild("Lab_NNeedDesc").GetComponent<UILabel>();
    }

    public void SetData(uint psID,uint Level, uint petIndex)
    {
        gameObject.SetActive(true);
        InitComponent();
        if (UnitySingleton<DataManager>.Instance.GameHaveThisSkill((int)psID))
        {
            Skill_Lv psInfo = UnitySingleton<DataManager>.Instance.GetSkillLVInfo((int)psID,(int)Level);
            if (psInfo == null)
            {
                Hide();
                return;
            }
            labCurName.text = UnitySingleton<DataManager>.Instance.GetString( psInfo.NameIndex);
            string desc = UnitySingleton<DataManager>.Instance.GetString(psInfo.LevelDesc);
            // The description template is filled from DescInfo, split on a full-width comma.
            labCurDesc.text = string.Format(desc, psInfo.DescInfo.Split('，'));
            // The next level is shown only when the skill has that level and this pet kind can
            // reach it; otherwise the max label is shown.
            bool bHaveNext = UnitySingleton<DataManager>.Instance.PetHaveThisSkillAndLv(petIndex, (int)psID, (int)Level + 1);
            psInfo = UnitySingleton<DataManager>.Instance.GetSkillLVInfo((int)psID, (int)Level + 1);
            if(psInfo == null || !bHaveNext)
            {//满级或者需要宠物不满足条件
                objMax.SetActive(true);
                objNext.SetActive(false);
            }
            else
            {
                objMax.SetActive(false);
                objNext.SetActive(true);
                labNeed.text = UnitySingleton<DataManager>.Instance.GetString(psInfo.SkillUpDesc);
                labNextName.text = UnitySingleton<DataManager>.Instance.GetString(psInfo.NameIndex);
                labNextDesc.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(psInfo.LevelDesc), psInfo.DescInfo.Split('，'));
            }

        }
        else
        {
            Hide();
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
