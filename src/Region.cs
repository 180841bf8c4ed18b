/// <summary>
/// The region of a map's region list (RegionList.regioninfo). Nothing reads it in this build.
/// </summary>
[System.Serializable]
public class Region
{
}
