#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

[ExecuteInEditMode]
public class SetRenderQueue : MonoBehaviour
{
    public int mRendererQueue = 0;
    Renderer[] mRd = null;
    void Start()
    {
        mRd = this.GetComponentsInChildren<Renderer>();
        if (mRd != null && mRd.Length > 0)
        {
            foreach (var item in mRd)
            {
                if (item != null && item.sharedMaterials != null && item.sharedMaterials.Length > 0)
                {
                    foreach (var item1 in item.sharedMaterials)
                    {
                        item1.renderQueue = item1.shader.renderQueue + mRendererQueue;
                    }
                }
            }
        }
    }
}
