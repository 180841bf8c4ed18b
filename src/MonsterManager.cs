using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// MonsterManager: added by App at start; its members come with the screens that use them.
/// </summary>
public class MonsterManager : UnitySingleton<MonsterManager>
{
    readonly List<Monster> monsters = new List<Monster>();

    /// <summary>
    /// The creatures in the world around the main player, as the server shows them (the messages
    /// that show them are not in this build yet).
    /// </summary>
    public List<Monster> GetAllMonster()
    {
        return monsters;
    }

    /// <summary>
    /// The minimap markers (type 2) of the creatures within radius of the main player, on the
    /// ground plane.
    /// </summary>
    public List<MiniPosInfo> GetAllPos(float radius)
    {
        List<MiniPosInfo> list = new List<MiniPosInfo>();
        Player main = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (main == null)
            return list;
        Vector3 center = main.transform.position;
        for (int i = 0; i < monsters.Count; i++)
        {
            if (monsters[i] == null)
                continue;
            Vector3 pos = monsters[i].transform.position;
            float dx = pos.x - center.x;
            float dz = pos.z - center.z;
            if (dx * dx + dz * dz <= radius * radius)
                list.Add(new MiniPosInfo(pos, 2));
        }
        return list;
    }

    /// <summary>
    /// Applies the shadow setting (LocalSetting.SysSetting.ShadowQuality) to the monsters'
    /// shadows. Shadows are not drawn in this build; the setting is kept for them.
    /// </summary>
    public void CheckMonsterShadow()
    {
    }
}
