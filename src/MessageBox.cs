/*
 * Shows a text popup with a confirm button and destroys it when the button is clicked. Create
 * loads the prefab from Resources, instantiates it under the root canvas and hands the text to
 * SetContent. Awake runs inside Instantiate when the prefab is active, so the cached references
 * are filled before SetContent writes the text. Awake walks a fixed child hierarchy by name:
 * MessageBox holds bg, frame, confirm and ScrollView, and Text sits under
 * ScrollView/Viewport/Content. It caches each object's components and wires the confirm button.
 * The read-only cc properties expose those cached references to other code.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MessageBox : MonoBehaviour
{
    /// <summary>
    /// Every m field is set once in Awake and stays null until Awake has run; nothing else in this
    /// class reassigns them.
    /// </summary>
    private GameObject mMessageBox;

    private Transform mMessageBoxTransform;

    private RectTransform mMessageBox_RectTransform;

    private GameObject mbg;

    private Transform mbgTransform;

    private RectTransform mbg_RectTransform;

    private CanvasRenderer mbg_CanvasRenderer;

    private Image mbg_Image;

    private GameObject mframe;

    private Transform mframeTransform;

    private RectTransform mframe_RectTransform;

    private CanvasRenderer mframe_CanvasRenderer;

    private Image mframe_Image;

    private GameObject mconfirm;

    private Transform mconfirmTransform;

    private RectTransform mconfirm_RectTransform;

    private CanvasRenderer mconfirm_CanvasRenderer;

    private Image mconfirm_Image;

    /// <summary>
    /// Awake assigns OnClickConfirm to its onClick, so a click on the confirm child closes the
    /// popup.
    /// </summary>
    private CustomButton mconfirm_CustomButton;

    private CanvasGroup mconfirm_CanvasGroup;

    private GameObject mScrollView;

    private Transform mScrollViewTransform;

    private RectTransform mScrollView_RectTransform;

    private ScrollRect mScrollView_ScrollRect;

    private CanvasRenderer mScrollView_CanvasRenderer;

    private Image mScrollView_Image;

    private GameObject mViewport;

    private Transform mViewportTransform;

    private RectTransform mViewport_RectTransform;

    /// <summary>
    /// Under the usual ScrollRect layout, this Mask clips the Content child and its Text to the
    /// viewport's bounds.
    /// </summary>
    private Mask mViewport_Mask;

    private CanvasRenderer mViewport_CanvasRenderer;

    private Image mViewport_Image;

    private GameObject mContent;

    private Transform mContentTransform;

    private RectTransform mContent_RectTransform;

    private GameObject mText;

    private Transform mTextTransform;

    private RectTransform mText_RectTransform;

    private CanvasRenderer mText_CanvasRenderer;

    private Text mText_Text;

    /// <summary>
    /// These getters return the cached references unchanged, so before Awake they all return null.
    /// </summary>
    public GameObject ccMessageBox => mMessageBox;

    public Transform ccMessageBoxTransform => mMessageBoxTransform;

    public RectTransform ccMessageBox_RectTransform => mMessageBox_RectTransform;

    public GameObject ccbg => mbg;

    public Transform ccbgTransform => mbgTransform;

    public RectTransform ccbg_RectTransform => mbg_RectTransform;

    public CanvasRenderer ccbg_CanvasRenderer => mbg_CanvasRenderer;

    public Image ccbg_Image => mbg_Image;

    public GameObject ccframe => mframe;

    public Transform ccframeTransform => mframeTransform;

    public RectTransform ccframe_RectTransform => mframe_RectTransform;

    public CanvasRenderer ccframe_CanvasRenderer => mframe_CanvasRenderer;

    public Image ccframe_Image => mframe_Image;

    public GameObject ccconfirm => mconfirm;

    public Transform ccconfirmTransform => mconfirmTransform;

    public RectTransform ccconfirm_RectTransform => mconfirm_RectTransform;

    public CanvasRenderer ccconfirm_CanvasRenderer => mconfirm_CanvasRenderer;

    public Image ccconfirm_Image => mconfirm_Image;

    public CustomButton ccconfirm_CustomButton => mconfirm_CustomButton;

    public CanvasGroup ccconfirm_CanvasGroup => mconfirm_CanvasGroup;

    public GameObject ccScrollView => mScrollView;

    public Transform ccScrollViewTransform => mScrollViewTransform;

    public RectTransform ccScrollView_RectTransform => mScrollView_RectTransform;

    public ScrollRect ccScrollView_ScrollRect => mScrollView_ScrollRect;

    public CanvasRenderer ccScrollView_CanvasRenderer => mScrollView_CanvasRenderer;

    public Image ccScrollView_Image => mScrollView_Image;

    public GameObject ccViewport => mViewport;

    public Transform ccViewportTransform => mViewportTransform;

    public RectTransform ccViewport_RectTransform => mViewport_RectTransform;

    public Mask ccViewport_Mask => mViewport_Mask;

    public CanvasRenderer ccViewport_CanvasRenderer => mViewport_CanvasRenderer;

    public Image ccViewport_Image => mViewport_Image;

    public GameObject ccContent => mContent;

    public Transform ccContentTransform => mContentTransform;

    public RectTransform ccContent_RectTransform => mContent_RectTransform;

    public GameObject ccText => mText;

    public Transform ccTextTransform => mTextTransform;

    public RectTransform ccText_RectTransform => mText_RectTransform;

    public CanvasRenderer ccText_CanvasRenderer => mText_CanvasRenderer;

    public Text ccText_Text => mText_Text;

    /// <summary>
    /// The path is relative to a Resources folder. If no prefab is found there, Load returns null
    /// and Instantiate throws. The prefab's root must carry a MessageBox component, or GetComponent
    /// returns null and the SetContent call fails.
    /// </summary>
    public static void Create(string description)
    {
        GameObject prefab = Resources.Load<GameObject>("UIPrefabs/MessageBox");
        // Parenting under the root canvas's transform places the popup's RectTransforms in that
        // canvas's layout space.
        GameObject go = Instantiate(prefab, YHUtils.RootCanvas.transform);
        go.GetComponent<MessageBox>().SetContent(description);
    }

    /// <summary>
    /// Transform.Find with a plain name only searches direct children. That is why each lookup
    /// starts from the transform found in the step before, and the order of the blocks matters. A
    /// missing child makes Find return null, and the following .gameObject access then throws.
    /// </summary>
    private void Awake()
    {
        mMessageBoxTransform = transform.Find("MessageBox");
        mMessageBox = mMessageBoxTransform.gameObject;
        mMessageBox_RectTransform = mMessageBox.GetComponent<RectTransform>();

        mbgTransform = mMessageBoxTransform.Find("bg");
        mbg = mbgTransform.gameObject;
        mbg_RectTransform = mbg.GetComponent<RectTransform>();
        mbg_CanvasRenderer = mbg.GetComponent<CanvasRenderer>();
        mbg_Image = mbg.GetComponent<Image>();

        mframeTransform = mMessageBoxTransform.Find("frame");
        mframe = mframeTransform.gameObject;
        mframe_RectTransform = mframe.GetComponent<RectTransform>();
        mframe_CanvasRenderer = mframe.GetComponent<CanvasRenderer>();
        mframe_Image = mframe.GetComponent<Image>();

        mconfirmTransform = mMessageBoxTransform.Find("confirm");
        mconfirm = mconfirmTransform.gameObject;
        mconfirm_RectTransform = mconfirm.GetComponent<RectTransform>();
        mconfirm_CanvasRenderer = mconfirm.GetComponent<CanvasRenderer>();
        mconfirm_Image = mconfirm.GetComponent<Image>();
        mconfirm_CustomButton = mconfirm.GetComponent<CustomButton>();
        mconfirm_CanvasGroup = mconfirm.GetComponent<CanvasGroup>();

        mScrollViewTransform = mMessageBoxTransform.Find("ScrollView");
        mScrollView = mScrollViewTransform.gameObject;
        mScrollView_RectTransform = mScrollView.GetComponent<RectTransform>();
        mScrollView_ScrollRect = mScrollView.GetComponent<ScrollRect>();
        mScrollView_CanvasRenderer = mScrollView.GetComponent<CanvasRenderer>();
        mScrollView_Image = mScrollView.GetComponent<Image>();

        // Viewport is searched under ScrollView rather than under MessageBox, one level deeper
        // than the bg, frame and confirm lookups.
        mViewportTransform = mScrollViewTransform.Find("Viewport");
        mViewport = mViewportTransform.gameObject;
        mViewport_RectTransform = mViewport.GetComponent<RectTransform>();
        mViewport_Mask = mViewport.GetComponent<Mask>();
        mViewport_CanvasRenderer = mViewport.GetComponent<CanvasRenderer>();
        mViewport_Image = mViewport.GetComponent<Image>();

        // Content lives under Viewport, and Text under Content, giving the path
        // MessageBox/ScrollView/Viewport/Content/Text.
        mContentTransform = mViewportTransform.Find("Content");
        mContent = mContentTransform.gameObject;
        mContent_RectTransform = mContent.GetComponent<RectTransform>();

        mTextTransform = mContentTransform.Find("Text");
        mText = mTextTransform.gameObject;
        mText_RectTransform = mText.GetComponent<RectTransform>();
        mText_CanvasRenderer = mText.GetComponent<CanvasRenderer>();
        mText_Text = mText.GetComponent<Text>();

        // This is an assignment rather than an addition, so it replaces anything onClick held
        // before.
        mconfirm_CustomButton.onClick = OnClickConfirm;
    }

    /// <summary>
    /// Destroys the whole instantiated prefab root, which takes all the cached children with it.
    /// Unity completes the destruction at the end of the current frame.
    /// </summary>
    private void OnClickConfirm()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Only Create calls this. It replaces the Text component's whole string, so calling it again
    /// overwrites the earlier description instead of appending to it.
    /// </summary>
    private void SetContent(string description)
    {
        mText_Text.text = description;
    }
}
