using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The client's scenes: the start, the login scene and the game's maps.
/// </summary>
public class SceneManager : UnitySingleton<SceneManager>
{
    public static ClientSceneType CurClientSceneType = ClientSceneType.SCENE_START;

    /// <summary>
    /// The map the main player is on; 0 before the first.
    /// </summary>
    public static uint CurMapID = 0;
    /// <summary>
    /// The kind of the server scene the main player is in.
    /// </summary>
    public static ServerSceneType CurServerSceneType = ServerSceneType.EMPTY;
    /// <summary>
    /// Set while the main player is in a cross-server battlefield.
    /// </summary>
    public static bool NowInCrossBattlefield = false;
    /// <summary>
    /// The elder of the map the main player is on; 0 for none.
    /// </summary>
    public static int MapElderID = 0;

    /// <summary>
    /// The map table, by map id; empty until the table is loaded.
    /// </summary>
    public static Dictionary<int, MapRegion> MapList = new Dictionary<int, MapRegion>();

    /// <summary>
    /// Whether the main player is in a room (an instance): a copy, the magic portal, the load
    /// balance map, the dimension channel or a special copy.
    /// </summary>
    public static bool CurrTypeIsRoom
    {
        get
        {
            switch (CurServerSceneType)
            {
                case ServerSceneType.REGIONAI_TYPE_NORMALCOPY:
                case ServerSceneType.REGIONAI_TYPE_FVE:
                case ServerSceneType.ROOM_USAGE_MAGICPORTAL:
                case ServerSceneType.ROOM_USAGE_LOADBALANCE:
                case ServerSceneType.ROOM_USAGE_DIMEN:
                case ServerSceneType.ROOM_USAGE_SPECIALCOPY:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// Takes the map table (DataManager loads it at data initialisation).
    /// </summary>
    public void OnLoadMap(Object asset)
    {
        MapConfig config = asset as MapConfig;
        if (config == null)
            return;
        MapList.Clear();
        for (int i = 0; i < config.maps.Count; i++)
            MapList[config.maps[i].MapID] = config.maps[i];
    }

    /// <summary>
    /// The main player is on that map, line and kind of server scene (the enter-game data,
    /// MSGS2C_CHANGEMAP). Once in the game, the main screen's windows show the new map.
    /// </summary>
    public void EnterMap(uint mapID, int line, ServerSceneType sceneType)
    {
        CurMapID = mapID;
        CurMapLine = line;
        CurServerSceneType = sceneType;
        if (CurClientSceneType == ClientSceneType.SCENE_MAP)
            GoMapScene();
    }

    /// <summary>
    /// The map of that id from the map table; null when the table has none.
    /// </summary>
    public static MapRegion GetMapInfoByID(int mapID)
    {
        MapRegion map;
        MapList.TryGetValue(mapID, out map);
        return map;
    }

    /// <summary>
    /// The battle help the map opens; 0 for none.
    /// </summary>
    public int GetMapBattleHelpID(int mapID)
    {
        MapRegion map = GetMapInfoByID(mapID);
        return map == null ? 0 : map.BattleHelpID;
    }

    /// <summary>
    /// Whether the map shows its own target in place of quests and team.
    /// </summary>
    public bool GetMapShowTarget(int mapID)
    {
        MapRegion map = GetMapInfoByID(mapID);
        return map != null && map.ShowTarget;
    }

    /// <summary>
    /// What the left panel shows on the map in place of quests and team; null for none.
    /// </summary>
    public LeftSpecialShowInfo GetSpeShowInfo(int mapID)
    {
        MapRegion map = GetMapInfoByID(mapID);
        return map == null ? null : map.SpeShowInfo;
    }

    /// <summary>
    /// The line (copy of the map) the main player is on; 0 when the map has only one.
    /// </summary>
    public static int CurMapLine = 0;

    /// <summary>
    /// The map the main player is on, from the map table; null when the table has none.
    /// </summary>
    public static MapRegion CurSceneInfo
    {
        get { return GetMapInfoByID((int)CurMapID); }
    }

    /// <summary>
    /// How far the current map's minimap is turned, in degrees.
    /// </summary>
    public static float CurMapRotationY
    {
        get
        {
            MapRegion map = CurSceneInfo;
            return map == null ? 0f : map.RotationY;
        }
    }

    /// <summary>
    /// The string id of the map's name; 0 when the table has no such map.
    /// </summary>
    public int GetMapName(int mapID)
    {
        MapRegion map = GetMapInfoByID(mapID);
        return map == null ? 0 : map.NameID;
    }

    /// <summary>
    /// The map's minimap texture; empty for none.
    /// </summary>
    public string GetMapTextureName(int mapID)
    {
        MapRegion map = GetMapInfoByID(mapID);
        return map == null ? string.Empty : map.TextureName;
    }

    /// <summary>
    /// The string id of the question asked before leaving the map's room; 0 for the usual one.
    /// </summary>
    public int GetMapRoomOutTipDes(int mapID)
    {
        MapRegion map = GetMapInfoByID(mapID);
        return map == null ? 0 : map.RoomOutTipDes;
    }

    /// <summary>
    /// The map's kind (MapRegion.MapType); 0 when the table has no such map.
    /// </summary>
    public int GetMapType(int mapID)
    {
        MapRegion map = GetMapInfoByID(mapID);
        return map == null ? 0 : map.MapType;
    }

    /// <summary>
    /// How a player dead in the map's copy revives (MapRegion.ReviveType); 0 when the table has
    /// no such map.
    /// </summary>
    public int GetReviveTypeByID(int mapID)
    {
        MapRegion map = GetMapInfoByID(mapID);
        return map == null ? 0 : map.ReviveType;
    }

    /// <summary>
    /// The map the main player is on: its entry of the map table, or, for a map the table lacks,
    /// one holding only its id.
    /// </summary>
    public static MapRegion CurMapInfo
    {
        get
        {
            MapRegion map = CurSceneInfo;
            if (map == null)
            {
                map = new MapRegion();
                map.MapID = (int)CurMapID;
            }
            return map;
        }
    }

    /// <summary>
    /// Enters the login scene and shows the login window.
    /// </summary>
    public void GoLoginScene()
    {
        CurClientSceneType = ClientSceneType.SCENE_LOGIN;
        UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UILogin);
    }

    /// <summary>
    /// Enters the game's map and shows the main screen's windows as the scene's kind has them.
    /// </summary>
    public void GoMapScene()
    {
        CurClientSceneType = ClientSceneType.SCENE_MAP;
        UIManager ui = UnitySingleton<UIManager>.Instance;
        ui.Open(UI_ID_NAME.UITopLeft);
        ui.Open(UI_ID_NAME.UITopRight);
        ui.Open(UI_ID_NAME.UILeft);
        ui.Open(UI_ID_NAME.UIBottom);
        ui.Open(UI_ID_NAME.UIBottomLeft);
        ui.Open(UI_ID_NAME.UIBottomRight);
        ui.Open(UI_ID_NAME.UIEffect);
        // The bottom and the bottom left show the scene's kind apart from their Show.
        ui.GetUIByID(UI_ID_NAME.UIBottom).GetComponent<UIBottom_new>().ShowServerTypeUI();
        ui.GetUIByID(UI_ID_NAME.UIBottomLeft).GetComponent<UIBottomLeft>().ShowServerTypeUI();
    }
}
