using UnityEngine;

public class CurvedMapController : MonoBehaviour
{
    /// <summary>
    /// Static, so it can be called with no CurvedMapController already in the scene.
    /// </summary>
    public static void Append(GameObject node, string curvedMap, float mapLength)
    {
        node.AddComponent<CurvedMapController>().Init(Resources.Load<Texture2D>(curvedMap), mapLength);
    }

    /// <summary>
    /// The texture's columns run along the map (width over mapLength); a pixel's red minus green
    /// bends the world sideways, its blue minus green bends it up or down. A grey or white (blank)
    /// texture is no curve.
    /// </summary>
    private void Init(Texture2D tex2d, float mapLength)
    {
        mCurvedMapTex = tex2d;
        mSelfTrans = transform;
        mSampleFactor = tex2d.width / mapLength;
        mGlobalWorldCurvedX_ID = Shader.PropertyToID("_GlobalWorldCurvedX");
        mGlobalWorldCurvedZ_ID = Shader.PropertyToID("_GlobalWorldCurvedZ");
    }

    /// <summary>
    /// Unity calls Update once per frame while the component is enabled.
    /// </summary>
    private void Update()
    {
        Color c = mCurvedMapTex.GetPixel(Mathf.FloorToInt(mSelfTrans.position.z * mSampleFactor), 0);
        Shader.SetGlobalFloat(mGlobalWorldCurvedX_ID, (c.r - c.g) * kMaxCurve);
        Shader.SetGlobalFloat(mGlobalWorldCurvedZ_ID, (c.b - c.g) * kMaxCurve);
    }

    private const float kMaxCurve = 0.01f;
    
    private Texture2D mCurvedMapTex;
    private int mGlobalWorldCurvedX_ID;
    private int mGlobalWorldCurvedZ_ID;
    private Transform mSelfTrans;
    private float mSampleFactor;
}
