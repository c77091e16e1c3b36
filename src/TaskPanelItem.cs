using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the task list. Each named child is kept several ways: its GameObject, Transform,
/// RectTransform, CanvasRenderer and its visible Image or Text. The cc properties expose the same
/// set to other classes.
/// </summary>
public class TaskPanelItem : MonoBehaviour
{
    private GameObject mTaskPanelItem;
    private Transform mTaskPanelItemTransform;
    private RectTransform mTaskPanelItem_RectTransform;
    private GameObject mbg;
    private Transform mbgTransform;
    private RectTransform mbg_RectTransform;
    private CanvasRenderer mbg_CanvasRenderer;
    private Image mbg_Image;
    private GameObject mdescription;
    private Transform mdescriptionTransform;
    private RectTransform mdescription_RectTransform;
    private CanvasRenderer mdescription_CanvasRenderer;
    private Text mdescription_Text;
    private GameObject mfillbg;
    private Transform mfillbgTransform;
    private RectTransform mfillbg_RectTransform;
    private CanvasRenderer mfillbg_CanvasRenderer;
    private Image mfillbg_Image;
    private GameObject mfillValue;
    private Transform mfillValueTransform;
    private RectTransform mfillValue_RectTransform;
    private CanvasRenderer mfillValue_CanvasRenderer;
    private Image mfillValue_Image;
    private GameObject mprogress;
    private Transform mprogressTransform;
    private RectTransform mprogress_RectTransform;
    private CanvasRenderer mprogress_CanvasRenderer;
    private Text mprogress_Text;
    private GameObject mImage;
    private Transform mImageTransform;
    private RectTransform mImage_RectTransform;
    private CanvasRenderer mImage_CanvasRenderer;
    private Image mImage_Image;
    private GameObject mgemRewardCount;
    private Transform mgemRewardCountTransform;
    private RectTransform mgemRewardCount_RectTransform;
    private CanvasRenderer mgemRewardCount_CanvasRenderer;
    private Text mgemRewardCount_Text;
    private GameObject mcomplete;
    private Transform mcompleteTransform;
    private RectTransform mcomplete_RectTransform;
    private CanvasRenderer mcomplete_CanvasRenderer;
    private Image mcomplete_Image;
    /// <summary>
    /// The complete object carries both an Image and a CustomButton, so the control that takes the
    /// claim click is the same object that draws the button.
    /// </summary>
    private CustomButton mcomplete_CustomButton;
    private GameObject mgetted;
    private Transform mgettedTransform;
    private RectTransform mgetted_RectTransform;
    private CanvasRenderer mgetted_CanvasRenderer;
    private Image mgetted_Image;
    private TaskNode mTaskNode;

    public GameObject ccTaskPanelItem { get; }

    public Transform ccTaskPanelItemTransform { get; }

    public RectTransform ccTaskPanelItem_RectTransform { get; }

    public GameObject ccbg { get; }

    public Transform ccbgTransform { get; }

    public RectTransform ccbg_RectTransform { get; }

    public CanvasRenderer ccbg_CanvasRenderer { get; }

    public Image ccbg_Image { get; }

    public GameObject ccdescription { get; }

    public Transform ccdescriptionTransform { get; }

    public RectTransform ccdescription_RectTransform { get; }

    public CanvasRenderer ccdescription_CanvasRenderer { get; }

    public Text ccdescription_Text { get; }

    public GameObject ccfillbg { get; }

    public Transform ccfillbgTransform { get; }

    public RectTransform ccfillbg_RectTransform { get; }

    public CanvasRenderer ccfillbg_CanvasRenderer { get; }

    public Image ccfillbg_Image { get; }

    public GameObject ccfillValue { get; }

    public Transform ccfillValueTransform { get; }

    public RectTransform ccfillValue_RectTransform { get; }

    public CanvasRenderer ccfillValue_CanvasRenderer { get; }

    public Image ccfillValue_Image { get; }

    public GameObject ccprogress { get; }

    public Transform ccprogressTransform { get; }

    public RectTransform ccprogress_RectTransform { get; }

    public CanvasRenderer ccprogress_CanvasRenderer { get; }

    public Text ccprogress_Text { get; }

    public GameObject ccImage { get; }

    public Transform ccImageTransform { get; }

    public RectTransform ccImage_RectTransform { get; }

    public CanvasRenderer ccImage_CanvasRenderer { get; }

    public Image ccImage_Image { get; }

    public GameObject ccgemRewardCount { get; }

    public Transform ccgemRewardCountTransform { get; }

    public RectTransform ccgemRewardCount_RectTransform { get; }

    public CanvasRenderer ccgemRewardCount_CanvasRenderer { get; }

    public Text ccgemRewardCount_Text { get; }

    public GameObject cccomplete { get; }

    public Transform cccompleteTransform { get; }

    public RectTransform cccomplete_RectTransform { get; }

    public CanvasRenderer cccomplete_CanvasRenderer { get; }

    public Image cccomplete_Image { get; }

    public CustomButton cccomplete_CustomButton { get; }

    public GameObject ccgetted { get; }

    public Transform ccgettedTransform { get; }

    public RectTransform ccgetted_RectTransform { get; }

    public CanvasRenderer ccgetted_CanvasRenderer { get; }

    public Image ccgetted_Image { get; }

    /// <summary>
    /// Both events pass the row itself, so a single handler subscribed on every row can tell which
    /// row is claiming.
    /// </summary>
    public event Action<TaskPanelItem> onGetTaskBegin;

    public event Action<TaskPanelItem> onGetTaskOver;

    /// <summary>
    /// This is an auto property with its own hidden backing field, separate from mTaskNode.
    /// Assigning one leaves the other unchanged.
    /// </summary>
    public TaskNode taskNode { get; set; }

    /// <summary>
    /// Unity calls Awake once per instance, the first time its GameObject is active, even if this
    /// component is disabled, and before any Start. Set-up that the other methods rely on belongs
    /// here.
    /// </summary>
    private void Awake() { }

    private void SetProgress(int value) { }

    private void ResetState() { }

    private void OnClickComplete() { }
}
