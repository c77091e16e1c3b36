using UnityEngine;

public class CurvedMapController : MonoBehaviour
{
    /// <summary>
    /// Static, so it can be called with no CurvedMapController already in the scene.
    /// </summary>
    public static void Append(GameObject node, string curvedMap, float mapLength)
    {
    }

    private void Init(Texture2D tex2d, float mapLength)
    {
    }

    /// <summary>
    /// Unity calls Update once per frame while the component is enabled.
    /// </summary>
    private void Update()
    {
    }
    
    private Texture2D mCurvedMapTex;
    private int mGlobalWorldCurvedX_ID;
    private int mGlobalWorldCurvedZ_ID;
    private Transform mSelfTrans;
    private float mSampleFactor;
}
