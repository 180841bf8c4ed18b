using UnityEngine;

/// <summary>
/// One selectable material for an upgrade, showing owned/needed counts and its ratio bonus.
/// </summary>
public class ItemElderChoseBook : MonoBehaviour {
    private UILabel labNum;
    private UILabel labRadio;
    private UISprite sprIcon;
    private UISprite sprQuan;

    public int curGoodIndex = 0;
    public bool isEnough = false;
    private int NeedCount = 0;
    public int mPos = 0;
    private bool bInit = false;

    private void InitComponet()
    {
        if (bInit)
            return;

        bInit = true;

        labNum = transform.FindChild("LabNum").GetComponent<UILabel>();
        labRadio = transform.FindChild("LabRadio").GetComponent<UILabel>();
        sprIcon = transform.FindChild("sprIcon").GetComponent<UISprite>();
        sprQuan = transform.FindChild("sprQuan").GetComponent<UISprite>();
    }

    public void SetData(ElderUpGood eug)
    {
        InitComponet();

        curGoodIndex = eug.GoodIndex;
        GoodsData goodD = UnitySingleton<GoodsManager>.Instance.GetGoods(eug.GoodIndex);
        if (goodD != null)
        {
            sprIcon.spriteName = goodD.IconName;
            Helper.SetGoodQualityName(sprQuan, goodD.Quality);
        }

        uint hadCount = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(curGoodIndex);
        this.NeedCount = eug.UpStuffCount;
        isEnough = hadCount >= NeedCount;
        labNum.text = hadCount + "/" + NeedCount;
        labNum.color = isEnough ? Color.white : Color.red;

        // The ratio is stored in hundredths of a percent-like unit; e.g. 2500 shows as 25.
        labRadio.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501044), (int)(eug.UpaDDStuffRatio / 100f));

        gameObject.SetActive(true);
    }

    public void RefreshCount()
    {
        // A hidden slot has curGoodIndex 0 and is skipped, so its stale counts are not redrawn.
        if (curGoodIndex == 0)
            return;
        uint hadCount = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(curGoodIndex);

        isEnough = hadCount >= NeedCount;
        labNum.text = hadCount + "/" + NeedCount;
        labNum.color = isEnough ? Color.white : Color.red;
    }

    public void Hide()
    {
        curGoodIndex = 0;
        gameObject.SetActive(false);
    }
}
