using UnityEngine;

public class Item_lotteryReward : MonoBehaviour
{
    bool bInit = false;
    UILabel labName;
    UILabel labNum;
    UISprite sprIcon;
    UISprite sprQuan;
    GameObject effect;
    int GoodIndex;
    Vector3 startV3 = new Vector3(-35, -170, 0);

    void Init()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        labName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        labNum = transform.FindChild("Lab_Num").GetComponent<UILabel>();

        sprIcon = transform.FindChild("SprIcon").GetComponent<UISprite>();
        sprQuan = transform.FindChild("sprQuan").GetComponent<UISprite>();
    }

    /// <summary>
    /// A petid of 0 means a goods reward; otherwise the name, icon and quality come from the
    /// player's pet data.
    /// </summary>
    public void SetData(LotteryReward info, UIAtlas atlas)
    {
        Init();
        sprIcon.atlas = atlas;
        sprQuan.atlas = atlas;

        if (info.petid == 0)
        {
            labName.text = MyColor.GetColor(info.nameIndex, (EMyColor)info.qualityID);
            sprIcon.spriteName = info.iconName;
            Helper.SetGoodQualityName(sprQuan, info.qualityID);
        }
        else
        {
            // If the pet is unknown, the method returns early, leaving earlier labels and any old
            // effect in place.
            if (UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPetData((uint)info.petid) == null)
                return;
            PetData petData = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPetData((uint)info.petid);
            if (!UnitySingleton<DataManager>.Instance.HasThisPetInfo(petData.Index))
            {
                if (LOG.LogError) Debug.LogError("No Find Pet Index: " + petData.Index);
                return;
            }
            OnePetInfo petInfo = UnitySingleton<DataManager>.Instance.GetPetInfoByIndex(petData.Index);

            labName.text = MyColor.GetColor(petInfo.baseinfo.NameIndex, (EMyColor)petInfo.baseinfo.BaseQuality);
            sprIcon.spriteName = petInfo.baseinfo.IconName;
            Helper.SetGoodQualityName(sprQuan, petInfo.baseinfo.BaseQuality);
        }

        // The old effect is destroyed before a new one loads, so a reused row never keeps the
        // previous effect.
        labNum.text = "×" + info.count;
        if (effect != null)
        {
            GameObject.Destroy(effect);
            effect = null;
        }
        if (info.effectID != 0)
        {
            UnitySingleton<App>.Instance.StartCoroutine(AssetBundleManager.loader.LoadEffect(UnitySingleton<EffectManager>.Instance.GetEffectNameByID(info.effectID), SetQuestEffect));
        }
    }
    public void SetData(TotemLoResult info, UIAtlas atlas)
    {
        Init();
        sprIcon.atlas = atlas;
        sprQuan.atlas = atlas;

        GoodsData goodsdata = UnitySingleton<GoodsManager>.Instance.GetGoods(info.runeid);
        if (goodsdata == null)
        {
            gameObject.SetActive(false);
            return;
        }

        labName.text = goodsdata.GetName(true);
        sprIcon.spriteName = goodsdata.IconName;
        Helper.SetGoodQualityName(sprQuan, goodsdata.Quality);

        labNum.text = "×" + info.count;
        if (effect != null)
        {
            GameObject.Destroy(effect);
            effect = null;
        }
        if (info.effectID != 0)
        {
            UnitySingleton<App>.Instance.StartCoroutine(AssetBundleManager.loader.LoadEffect(UnitySingleton<EffectManager>.Instance.GetEffectNameByID(info.effectID), SetQuestEffect));
        }
    }

    /// <summary>
    /// The load callback may fire after this object has been destroyed; Unity's overloaded null
    /// check catches that.
    /// </summary>
    void SetQuestEffect(AssetBundleLoadAssetOperation request)
    {
        if(this == null) return;

        if (request != null)
        {
            GameObject target = request.GetAsset<GameObject>();
            if (target != null)
            {
                // Destroys again in case two loads overlap, so only the last one to finish stays
                // attached.
                if (effect != null)
                {
                    GameObject.Destroy(effect);
                    effect = null;
                }
                effect = (GameObject)GameObject.Instantiate(target);

                if (effect != null)
                {
                    effect.transform.parent = transform;
                    effect.transform.localPosition = Vector3.zero;
                    effect.transform.localScale = Vector3.one;
                    effect.SetActive(true);
                }
            }
        }
    }

    public void DoEffect()
    {
    }
}
