using UnityEngine;

/// <summary>
/// Draws a 3D model shown in the interface over the panel's widgets: its materials take the
/// render queue of the interface's panels (NGUI starts them at 3000) plus renderoffset.
/// </summary>
public class SZUIRenderQueueToWidget : MonoBehaviour
{
    const int PanelRenderQueue = 3000;

    public int renderoffset;

    /// <summary>
    /// Sets the render queue of every material of the model and its children.
    /// </summary>
    public void CHangeWIthNew()
    {
        foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
        {
            foreach (Material m in r.materials)
            {
                if (m != null)
                    m.renderQueue = PanelRenderQueue + renderoffset;
            }
        }
    }
}
