using UnityEngine;

/// <summary>
/// One enchant row of an elder; the red dot marks that the next level can be upgraded now.
/// </summary>
public class ItemElderEnchant : MonoBehaviour {
    private bool bInit = false;
    private UILabel labName;
    private UILabel labLv;
    private GameObject objCheck;
    public int ElderEnchantID;

    private GameObject objRed;

    private int elderID = 0;
    private int maxLv = 0;
    private void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        labName = transform.FindChild("LabName").GetComponent<UILabel>();
        labLv = transform.FindChild("LabLv").GetComponent<UILabel>();
        objCheck = transform.FindChild("tranCheck").gameObject;
        objRed = transform.FindChild("RedTip").gameObject;
    }

    public void SetCheck(bool bcheck)
    {
        InitComponent();
        objCheck.SetActive(bcheck);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetData(int eID, ElderEnchant ee)
    {
        InitComponent();

        labName.text = UnitySingleton<DataManager>.Instance.GetString(ee.NameIndex);
        ElderEnchantID = ee.EnchantID;
        elderID = eID;
        maxLv = ee.MaxLv;
        RefreshLvData();

        gameObject.SetActive(true);

        SetCheck(false);
    }

    public void RefreshLvData()
    {
        // 获取老人配置信息
        ElderInfo ei = UnitySingleton<DataManager>.Instance.GetElderByEID((uint)elderID);

        //刷新红点
        objRed.SetActive(false);

        //设置等于情况
        int curLv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetElderEnchantLv(elderID, ElderEnchantID);
        labLv.text = "(" + curLv + "/" + maxLv + ")";

        //刷新是否有红点
        //获取下级所需数据

        //获取当前属性
        int eLv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetElderEnchantLv(elderID, ElderEnchantID);

        // Level 0 may have no entry; a missing entry at a higher level stops the check.
        ElderEnchant cecci = ei.GetEnchantLvInfo(ElderEnchantID, eLv);
        //然后获取下级属性
        ElderEnchant nextEE = ei.GetEnchantLvInfo(ElderEnchantID, eLv + 1);

        //空，直接返回
        if (cecci == null && eLv > 0)
        {
            return;
        }

        //满级,直接返回
        if (cecci == null && nextEE == null)
            return;

        //如果下级信息为空
        if (nextEE == null)
            return;

        //判断是否可强化
        //判断等级是否足以
        if (nextEE.NeedRoleLevel > 0 && UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel < nextEE.NeedRoleLevel)
            return;

        //判断前置修为是否足够
        if (nextEE.PreEnchantID > 0)
        {
            int preLv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetElderEnchantLv(elderID, nextEE.PreEnchantID);
            if (preLv < nextEE.PreEnchantLv)
                return;
        }


        //判断历练是否足够
        uint myLiLian = GameCurrency.GetCurrency(EMoneyList.EML_LILIAN);
        if (myLiLian < nextEE.NeedLiLian)
            return;

        //判断物品是否足够
        if (nextEE.elderUpG.Count == 1)
        {
            uint hadCount = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(nextEE.elderUpG[0].GoodIndex);

            if (hadCount < nextEE.elderUpG[0].UpStuffCount || nextEE.BaseRatio + nextEE.elderUpG[0].UpaDDStuffRatio < 8000)
            {
                return;
            }
        }
        //2种
        else if (nextEE.elderUpG.Count > 1)
        {
            bool bCanUp = false;
            for(int i =0; i < nextEE.elderUpG.Count; i++)
            {
                uint hadCount = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(nextEE.elderUpG[i].GoodIndex);
                if (hadCount < nextEE.elderUpG[i].UpStuffCount)
                {
                    continue;
                }
                else //足够
                {
                    if (nextEE.BaseRatio + nextEE.elderUpG[i].UpaDDStuffRatio >= 8000)
                    {
                        bCanUp = true;
                        break;
                    }
                }
            }
            
            if(!bCanUp)
                return;
        }

        objRed.SetActive(true);
    }
}
