/*
 * Sets per-layer cull distances on the attached camera at start, pairing the first two layer names
 * in RenderLimitData with renderDist[0] and renderDist[1].
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class LayerRenderLimitData
{
    public string LayerName;
    public float RenderDistance = 200f;
}

public class LimitRenderDistance : MonoBehaviour
{
    public List<LayerRenderLimitData> RenderLimitData = new List<LayerRenderLimitData>();

    public Camera SelfCamera;


    public float[] renderDist;

    void Start()
    {
        SelfCamera = GetComponent<Camera>();
        if (SelfCamera != null)
        {
            float[] layerDist = new float[32];

            // Both lists need at least two entries, and NameToLayer returns -1 for an unknown
            // name, which is outside this array; layers left at 0 use the camera's far clip plane.
            layerDist[LayerMask.NameToLayer(RenderLimitData[0].LayerName)] = renderDist[0];
            layerDist[LayerMask.NameToLayer(RenderLimitData[1].LayerName)] = renderDist[1];

            SelfCamera.layerCullDistances = layerDist;
        }
        else
        {
            Debug.LogError("LimitRenderDistance was not attached to a camera!", gameObject);
        }
    }


}
