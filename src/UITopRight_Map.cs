using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a world position with a marker kind; UpdateShowPos maps type 1, 2 and 3 to the npc,
/// monster and player sprites and leaves the sprite unchanged for any other value.
/// </summary>
public struct MiniPosInfo
{
    public Vector3 pos;
    public byte type;
    public MiniPosInfo(Vector3 p, byte type)
    {
        this.pos = p;
        this.type = type;
    }
}

/// <summary>
/// Corner minimap: scrolls the map texture under a fixed player marker, places monster and player
/// markers around it, and in battle scenes shows objective and tank icons.
/// </summary>
public class UITopRight_Map : MonoBehaviour
{
    private bool bInit = false;
    /// <summary>
    /// Static, so the collapsed state survives this panel being rebuilt; true means the map is
    /// tweened up out of view.
    /// </summary>
    public static bool isTop=false;
    private UILabel labName;
    /// <summary>
    /// 按钮
    /// </summary>
    private UISprite spBtn;
    /// <summary>
    /// 按钮位置
    /// </summary>
    private TweenPosition tweenP;
    private GameObject objYin;


    public void SetMapName(string strMap)
    {
        labName.text = strMap;
    }
    /// <summary>
    /// 初始UI
    /// </summary>
    private void InitComponent()
    {
        // Guard so repeated calls from InitUI, UpdateData and InitMap look the child objects up
        // only once.
        if (bInit) return;
        bInit = true;
        labName = transform.FindChild("LabelName").GetComponent<UILabel>();
        objSimple = transform.FindChild("ObjDetail").gameObject;
        spBtn = objSimple.transform.FindChild("Btn_Scale/bg").GetComponent<UISprite>();
        myPanel = objSimple.transform.FindChild("Panel").GetComponent<UIPanel>();
        tweenP = myPanel.transform.FindChild("Items").GetComponent<TweenPosition>();
        tweenP.enabled = false;
        objYin = objSimple.transform.FindChild("Btn_Shield").gameObject;
        sprSheld = objYin.transform.FindChild("icon").GetComponent<UISprite>();
    }

    /// <summary>
    /// 开启界面
    /// </summary>
    public void OpenUIMap()
    {
        if (SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_NORMALCOPY ||
            SceneManager.CurServerSceneType == ServerSceneType.REGIONAI_TYPE_FVE ||
            SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_MAGICPORTAL ||
            SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_LOADBALANCE ||
            SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_DIMEN ||
            SceneManager.CurServerSceneType == ServerSceneType.ROOM_USAGE_SPECIALCOPY)
        {
            // In these instance-type scenes the big map opens only when the room flag allows it,
            // except on map 904, which always opens.
            if (UnitySingleton<DataManager>.Instance.GetRoombOpenMap()==0 && SceneManager.CurMapID != 904)
            {
                UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(531054));
                return;
            }
        }
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIMap);
    }
    /// <summary>
    /// 界面显示
    /// </summary>
    public void Show()
    {
        // The new arena hides this panel anyway in ShowServerTypeUI, so its map data is not
        // loaded.
        if (SceneManager.CurServerSceneType != ServerSceneType.REGIONAI_TYPE_NEWARENA)
        {
            UpdateData();
        }
        this.gameObject.SetActive(true);
        ShowServerTypeUI();
    }

    /// <summary>
    /// 界面隐藏
    /// </summary>
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void InitUI()
    {
        InitComponent();
    }
    /// <summary>
    /// 显示不同场景模式下的UI
    /// </summary>
    public void ShowServerTypeUI()
    {
        objSimple.SetActive(true);
        // The hide-others toggle is shown only while the map is expanded; the battle cases below
        // hide it regardless.
        objYin.SetActive(!isTop);
        switch (SceneManager.CurServerSceneType)
        {
            case ServerSceneType.REGIONAI_TYPE_THOUSANDTOWERS:
                objSimple.SetActive(false);
                break;
            case ServerSceneType.REGIONAI_TYPE_NEWARENA:
            case ServerSceneType.REGIONAI_TYPE_PVP:
                Hide();
                break;
            case ServerSceneType.REGIONAI_TYPE_TANKBATTLE:
            case ServerSceneType.REGIONAI_TYPE_CRYSTALMARK:
                
                objYin.SetActive(false);
                break;
        }
    }
    /// <summary>
    /// 显示UI
    /// </summary>
    public void UpdateData()
    {
        InitComponent();
        // Stops FixedUpdate until the new texture arrives and InitMap turns it back on, so markers
        // never use the previous map's scale.
        startUpdate = false;
        CheckSheldState();
        if (SceneManager.CurMapID <= 0)
            return;
        labName.text = UnitySingleton<DataManager>.Instance.GetString(UnitySingleton<SceneManager>.Instance.GetMapName((int)SceneManager.CurMapID));
        labName.text+=  SceneManager.CurMapLine <= 0 ? "" : string.Format(UnitySingleton<DataManager>.Instance.GetString(100577), SceneManager.CurMapLine);
        string strMapBg = UnitySingleton<SceneManager>.Instance.GetMapTextureName((int)SceneManager.CurMapID);
        if (!string.IsNullOrEmpty(strMapBg))
            UnitySingleton<App>.Instance.StartCoroutine(AssetBundleManager.loader.LoadTexture(strMapBg, OnMapTextureLoad));
    }
    void CheckSheldState()
    {
        // The toggle reads as on if any one of the three hide settings is set, since it switches
        // all three together.
        NowIsSheld = LocalSetting.SysSetting.HideHeadShow || LocalSetting.SysSetting.HideHurtShow|| LocalSetting.SysSetting.HideOtherModel;
        sprSheld.spriteName = NowIsSheld ?"biyan" : "zhengyan";
    }
    private void OnMapTextureLoad(AssetBundleLoadAssetOperation obj)
    {
        Texture t = obj.GetAsset<Texture>();
        // The minimap tracks the main player's transform, so a texture arriving before the player
        // exists is dropped.
        if (UnitySingleton<PlayerManager>.Instance.MainPlayer == null)
            return;
        InitMap(t, UnitySingleton<PlayerManager>.Instance.MainPlayer.transform);
    }

    /// <summary>
    /// 相信界面
    /// </summary>
    public void MoveMap()
    {
        if(null!=objYin)
        objYin.SetActive(isTop);
        // Each call flips isTop and tweens from the current position, so pressing during a running
        // tween reverses smoothly instead of jumping.
        if (isTop)
        {
            isTop = false;
            spBtn.flip = UISprite.Flip.Nothing;
            tweenP.from = tweenP.transform.localPosition;
            tweenP.to = Vector3.zero;
            tweenP.style = UITweener.Style.Once;
            tweenP.duration = 0.2f;
            tweenP.ResetToBeginning();
            tweenP.enabled = true;
        }
        else
        {
            isTop = true;
            spBtn.flip = UISprite.Flip.Horizontally;
            tweenP.from = tweenP.transform.localPosition;
            // 180 units up slides the items out of the panel's view; zero brings them back.
            tweenP.to = new Vector3(0, 180, 0);
            tweenP.style = UITweener.Style.Once;
            tweenP.duration = 0.2f;
            tweenP.ResetToBeginning();
            tweenP.enabled = true;
        }
    }
    UISprite sprSheld;
    bool NowIsSheld;
    public void ChangeSheild()
    {

        // Flips the cached state rather than reading settings, so it relies on CheckSheldState
        // having synced it first.
        NowIsSheld = !NowIsSheld;
        sprSheld.spriteName = NowIsSheld ? "biyan" : "zhengyan";
        LocalSetting.SysSetting.HideHeadShow = NowIsSheld;
        LocalSetting.SysSetting.HideHurtShow = NowIsSheld;
        LocalSetting.SysSetting.HideOtherModel = NowIsSheld;
        UnitySingleton<PlayerManager>.Instance.ResetHeadShow();
        UnitySingleton<PetManager>.Instance.ResetHeadShow();
        UnitySingleton<PlayerManager>.Instance.ResetPlayerShow(NowIsSheld);
        UnitySingleton<PetManager>.Instance.ReSetPetModel();
        if (NowIsSheld)
        {
            //隐藏了， 显示隐藏提示信息
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(100538));
        }
        else
        {
            //显示出来
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(100539));
        }
    }

    /// <summary>
    /// Set from elsewhere to ask FixedUpdate to re-read the hide settings once on its next tick.
    /// </summary>
    public static bool _RefreshSheldState = false;
    #region 地图计算

    GameObject objSimple;
    public void InitMap(Texture texture, Transform player)
    {
        InitComponent();

        rotationY = SceneManager.CurMapRotationY;
        startUpdate = false;
        // A null texture leaves startUpdate false, so the minimap stays frozen.
        if (texture == null)
            return;
        if (miniMap == null)
            miniMap = myPanel.transform.FindChild("Items/Map/texMap").GetComponent<UITexture>();
        if (null != texture)
        {
            // Clearing first makes the UITexture drop the old texture before the new one is
            // assigned.
            miniMap.mainTexture = null;
            height = texture.height;
            width = texture.width;
            miniMap.mainTexture = texture;
        }
        miniMap.transform.localRotation = Quaternion.Euler(0, 0, rotationY);
        miniMap.MakePixelPerfect();
        startUpdate = true;
        // Centre of the texture in pixels, e.g. a 512x256 map gives (256, 128, 0).
        cen = new Vector3(width, height, 0f) / 2f;
        tplayer = player;

        int mapH = SceneManager.CurSceneInfo.SceneHeight;
        int mapW = SceneManager.CurSceneInfo.SceneWidth;
        // Pixels per world unit; e.g. a 512-pixel texture over a 1024-unit scene gives 0.5. A
        // scene height or width of 0 would make this infinite.
        scaleH = 1f * height / mapH;
        scaleW = 1f * width / mapW;
        mainFlag = myPanel.transform.FindChild("Items/Map/TranMain");
        mainFlag.localRotation =Quaternion.Euler(0, 0, rotationY);
        Flags = new List<UISprite>();
        Transform tranP = myPanel.transform.FindChild("Items/Map/tranPos");
        tranP.localRotation = Quaternion.Euler(0, 0, rotationY);
        for (int i = 0; i < tranP.childCount; i++)
        {
            Flags.Add(tranP.GetChild(i).GetComponent<UISprite>());
        }

        battleTank = miniMap.transform.FindChild("Tank").GetComponent<UISprite>();
        // Exactly five objective icons named Res1..Res5 must exist under the map texture, matching
        // the battleRes array size.
        for (int i = 0; i < 5; i++)
        {
            battleRes[i] = miniMap.transform.FindChild("Res" + (i + 1).ToString()).GetComponent<UISprite>();
        }
        // Everything is hidden first so icons from a previous battle map never carry over.
        HideBattleRes();
        switch (SceneManager.CurServerSceneType)
        {
            case ServerSceneType.REGIONAI_TYPE_TANKBATTLE:
            case ServerSceneType.REGIONAI_TYPE_CRYSTALMARK:
                SetBattleRes();
                break;
        }
    }
    private Transform mainFlag;
    private List<UISprite> Flags;
    private UIPanel myPanel;
    private bool startUpdate = false;
    private UITexture miniMap;
    private UILabel labMapName;
    private int height = 1;
    private int width = 1;
    private float scaleH = 1f;
    private float scaleW = 1f;
    private Vector3 cen = Vector3.zero;
    private float rotationY;
    private Transform tplayer;

    /// <summary>
    /// Unused by the shown code.
    /// </summary>
    private float flagScale = 1.6666666f;
    public void SetMapName(int mName)
    {
        labMapName = this.transform.Find("MapName/Label_MapName").GetComponent<UILabel>();
        labMapName.text = UnitySingleton<DataManager>.Instance.GetString(mName);
    }

    private Vector3 curPlayerPos = Vector3.zero;
    private List<MiniPosInfo> poslist = new List<MiniPosInfo>();
    private int maxCount;
    private Vector3 temp = Vector3.zero;

    void FixedUpdate()
    {


        if (startUpdate && tplayer != null)
        {
            // Runs only on every fifth frame to cut cost; the shield refresh below is also skipped
            // on those frames.
            if (Time.frameCount % 5 != 0)
                return;
            //地图更新
            float tx = scaleW * tplayer.position.x;
            float ty = scaleH * tplayer.position.z;
            if (tplayer.transform.position != curPlayerPos)
            {
                curPlayerPos = tplayer.transform.position;
                // The map moves opposite to the player so the player stays at a fixed spot; 105
                // and 71 are that spot's offset in panel units.
                miniMap.transform.localPosition = new Vector3(-tx + 105, -ty + 71, 0);
            }
            //主角的方向
            float angle = Vector3.Angle(tplayer.forward, Vector3.forward);
            // Vector3.Angle only returns 0..180, so a heading toward positive x is mirrored to
            // 180..360 to give a full turn.
            angle = tplayer.forward.x > 0 ? 360 - angle : angle;
            mainFlag.localRotation = Quaternion.Euler(0, 0, angle);
            if (null != UnitySingleton<PlayerManager>.Instance.MainPlayer)
            {
                UpdatePos();
            }
        }



        if (_RefreshSheldState)
        {
            CheckSheldState();
            _RefreshSheldState = false;

        }
    }
    /// <summary>
    /// 坐标更新
    /// </summary>
    private void UpdatePos()
    {
        poslist.Clear();
        // The search radius 60/scaleH is in world units, i.e. about 60 minimap pixels around the
        // player.
        List<MiniPosInfo> found = UnitySingleton<MonsterManager>.Instance.GetAllPos(60f / scaleH);
        for (int i = 0; i < found.Count; i++)
        {
            poslist.Add(found[i]);
        }
        found = UnitySingleton<PlayerManager>.Instance.GetPlayersPos(60f / scaleH);
        for (int i = 0; i < found.Count; i++)
        {
            poslist.Add(found[i]);
        }
        maxCount = poslist.Count;
        CreateItem();

        UpdateShowPos();
    }

    private void CreateItem()
    {
        int count = Flags.Count;
        // Marker sprites are only ever added, never destroyed; spare ones are hidden in
        // UpdateShowPos.
        int willadd = poslist.Count - count;

        // Requires tranPos to have at least one child to clone, or Flags[0] throws.
        GameObject cloneG = Flags[0].gameObject;
        Transform tranP = myPanel.transform.FindChild("Items/Map/tranPos");
        for (int i = 0; i < willadd; i++)
        {
            UISprite tempItem = Instantiate(cloneG).GetComponent<UISprite>();
            Flags.Add(tempItem);

            tempItem.transform.parent = tranP;

            tempItem.name = "Pos" + Flags.Count.ToString();
            tempItem.transform.localPosition = Vector3.zero;
            tempItem.transform.localScale = Vector3.one;
        }
    }
    private void UpdateShowPos()
    {
        // Offsets use localPosition, so they match the world positions only if the player has no
        // transformed parent.
        Vector3 playerPos = tplayer.localPosition;
        for (int i = 0; i < Flags.Count; i++)
        {
            if (i < maxCount)
            {
                // Markers are placed relative to the player because the marker layer stays fixed
                // while the map texture scrolls.
                temp = poslist[i].pos - playerPos;
                Flags[i].gameObject.SetActive(true);
                Flags[i].transform.localPosition = new Vector3(scaleW * temp.x, scaleH * temp.z, 0);
                MiniPosInfo pinfo = poslist[i];
                switch (pinfo.type)
                {
                    case 1:
                        Flags[i].spriteName = "npc_minimap";
                        break;
                    case 2:
                        Flags[i].spriteName = "mst_minimap";
                        break;
                    case 3:
                        Flags[i].spriteName = "player_minimap";
                        break;
                }
            }
            else
            {
                Flags[i].gameObject.SetActive(false);
            }
        }
    }

    public void SetBattleRes()
    {
        curBattleInfo = UnitySingleton<DataManager>.Instance.GetBattleResInfo((int)SceneManager.CurMapID);
        if (curBattleInfo == null)
        {
            return;
        }
        // Icons beyond the configured resource count stay hidden from HideBattleRes.
        for (int i = 0; i < battleRes.Length; ++i)
        {
            if (i < curBattleInfo.list.Count)
            {
                battleRes[i].gameObject.SetActive(true);
                battleRes[i].spriteName = curBattleInfo.list[i].neutralIcon;
                // Resource posX/posY are world coordinates scaled by the same factors as the
                // texture, placed in the map texture's own space.
                battleRes[i].transform.localPosition = new Vector3(scaleW * curBattleInfo.list[i].posX, scaleH * curBattleInfo.list[i].posY, 0);
            }
        }
    }

    private void HideBattleRes()
    {
        for (int i = 0; i < battleRes.Length; ++i)
        {
            battleRes[i].gameObject.SetActive(false);
        }
        battleTank.gameObject.SetActive(false);
    }

  

    #endregion

    #region 战场资源
    private BattleResourceInfo curBattleInfo;
    private UISprite battleTank;
    /// <summary>
    /// 战场资源
    /// </summary>
    private UISprite[] battleRes = new UISprite[5];
    /// <summary>
    /// 战场资源更新
    /// </summary>
    public void UpdateBattleRes()
    {
        if (curBattleInfo == null)
        {
            return;
        }

        for (int i = 0; i < curBattleInfo.list.Count; ++i)
        {
            // A resource with no state entry counts as 0 and shows its neutral icon; states other
            // than 0..2 give an empty sprite name.
            int i_state = 0;
            if (UnitySingleton<DataManager>.Instance.battleResState.ContainsKey(curBattleInfo.list[i].id))
            {
                i_state = UnitySingleton<DataManager>.Instance.battleResState[curBattleInfo.list[i].id];
            }

            string spname = string.Empty;
            switch (i_state)
            {
                case 0:
                    spname = curBattleInfo.list[i].neutralIcon;
                    break;
                case 1:
                    spname = curBattleInfo.list[i].redIcon;
                    break;
                case 2:
                    spname = curBattleInfo.list[i].blueIcon;
                    break;
            }

            // Assumes at most five resources; a sixth would index past battleRes.
            battleRes[i].spriteName = spname;
        }
    }

    /// <summary>
    /// 更新战车位置
    /// </summary>
    /// <param name="posX"></param>
    /// <param name="posY"></param>
    /// <param name="state"></param>
    public void UpdateTankPos(float posX, float posY, int state)
    {
        // battleTank is set only in InitMap, so tank updates before the map loads are ignored.
        if (battleTank == null)
            return;
        battleTank.gameObject.SetActive(true);

        switch (state)
        {
            case 0:
                battleTank.spriteName = "zhanche";
                break;
            case 1:
                battleTank.spriteName = "redcar";
                break;
            case 2:
                battleTank.spriteName = "bluecar";
                break;
        }
        // Placed in map texture space, so it scrolls along with the map.
        battleTank.transform.localPosition = new Vector3(scaleW * posX, scaleH * posY, 0);
    }
    #endregion
}
