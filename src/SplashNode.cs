/*
 * Holds private references to the parts of a splash screen: a root object, a camera, a UI canvas
 * with a scaler, a logo node with a CanvasGroup, two logo images and a text element. Each object
 * is kept as its GameObject, its Transform and the components used on it, so code in this class
 * can reach any of them directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashNode : MonoBehaviour
{
    private GameObject mSplashNode;

    private Transform mSplashNodeTransform;

    private Transform mSplashNode_Transform;

    private SplashNode mSplashNode_SplashNode;

    private GameObject mCamera;

    private Transform mCameraTransform;

    private Transform mCamera_Transform;

    private Camera mCamera_Camera;

    private GameObject mCanvas;

    private Transform mCanvasTransform;

    private RectTransform mCanvas_RectTransform;

    private Canvas mCanvas_Canvas;

    /// <summary>
    /// A CanvasScaler sets how canvas elements resize as screen resolution changes.
    /// </summary>
    private CanvasScaler mCanvas_CanvasScaler;

    private GameObject mlogoNode;

    private Transform mlogoNodeTransform;

    private RectTransform mlogoNode_RectTransform;

    /// <summary>
    /// A CanvasGroup's alpha and interaction settings apply to every UI element beneath its object.
    /// </summary>
    private CanvasGroup mlogoNode_CanvasGroup;

    private GameObject mohayooLogo;

    private Transform mohayooLogoTransform;

    private RectTransform mohayooLogo_RectTransform;

    private CanvasRenderer mohayooLogo_CanvasRenderer;

    private Image mohayooLogo_Image;

    private GameObject maldatiaLogo;

    private Transform maldatiaLogoTransform;

    private RectTransform maldatiaLogo_RectTransform;

    private CanvasRenderer maldatiaLogo_CanvasRenderer;

    private Image maldatiaLogo_Image;

    private GameObject mhealthTips;

    private Transform mhealthTipsTransform;

    private RectTransform mhealthTips_RectTransform;

    private CanvasRenderer mhealthTips_CanvasRenderer;

    private Text mhealthTips_Text;
}
