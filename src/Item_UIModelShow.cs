using UnityEngine;

/// <summary>
/// The place in a window where a model (a mount, a boss, an awakened occupation, ...) is shown:
/// the model's id and how it is placed. Models are not drawn in this build; the one asked for is
/// kept.
/// </summary>
public class Item_UIModelShow : MonoBehaviour
{
    public int modelID;
    public float posY;
    public float scale;
    public float posX;
    public int renderOffset;
    public float rotY;
    public bool bRotate;

    /// <summary>
    /// Shows the model of that id at height posY and that scale, moved posX sideways, drawn
    /// renderOffset over the panel's widgets, turned rotY degrees; bRotate: the player may turn it.
    /// </summary>
    public void ShowModel(int modelID, float posY, float scale, float posX = 0, int renderOffset = 0, float rotY = 0, bool bRotate = true)
    {
        this.modelID = modelID;
        this.posY = posY;
        this.scale = scale;
        this.posX = posX;
        this.renderOffset = renderOffset;
        this.rotY = rotY;
        this.bRotate = bRotate;
    }
}

namespace GameUtility { }
