using UnityEngine;

/// <summary>
/// The occupations: their names and portraits by awakening stage, from
/// StreamingAssets/Occupation.xml, read on first use.
/// </summary>
public static class Occupation
{
    static OccupationConfig config;

    /// <summary>
    /// The row of that occupation at that awakening stage; null when the table has none.
    /// </summary>
    public static OccupationInfo GetInfo(int occupation, int stage)
    {
        if (config == null)
        {
            config = MyXML.LoadXml<OccupationConfig>(Application.streamingAssetsPath + "/Occupation.xml", true);
            if (config == null)
            {
                if (LOG.LogError)
                    Debug.LogError("occupation table missing");
                config = new OccupationConfig();
            }
        }
        return config.Items.Find(o => o.Occupation == occupation && o.Stage == stage);
    }

    /// <summary>
    /// The name of the occupation at that awakening stage; empty when the table has no such row.
    /// </summary>
    public static string GetOccName(int occupation, int stage)
    {
        OccupationInfo info = GetInfo(occupation, stage);
        return info == null ? string.Empty : UnitySingleton<DataManager>.Instance.GetString(info.NameID);
    }

    /// <summary>
    /// The type of the occupation, as fight power weighs it. The occupation table does not group
    /// occupations, so each occupation is its own type.
    /// </summary>
    public static int GetOccupationType(byte occupation)
    {
        return occupation;
    }
}
