/*
 * Drives one row of a task list UI. Awake looks up the row's fixed child objects by name and
 * caches their components. SetData or SetDataNull then fill the text, progress bar and reward
 * count from the task manager for one task, or clear them for an empty slot. The cached task node
 * is the shared state: progress, the visibility of the claim button and the "got" mark, and
 * claiming all read it. Clicking the claim button raises onGetTaskBegin, asks the task manager to
 * claim, grants gems on success, refreshes the row, then raises onGetTaskOver. Awake must run
 * before any SetData call, since every setter writes through the cached components.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An execution order of -100 makes this Awake run before the Awake of scripts at the default order
/// 0. A list that fills rows from its own Awake or Start therefore finds the component references
/// already cached.
/// </summary>
[DefaultExecutionOrder(-100)]
public class TaskPanelItem : MonoBehaviour
{
    /// <summary>
    /// References are cached once in Awake. Each child group holds the GameObject, its Transform
    /// and the components the row reads or writes.
    /// </summary>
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
    private CustomButton mcomplete_CustomButton;
    private GameObject mgetted;
    private Transform mgettedTransform;
    private RectTransform mgetted_RectTransform;
    private CanvasRenderer mgetted_CanvasRenderer;
    private Image mgetted_Image;
    /// <summary>
    /// The task shown by this row, or null for an empty slot. SetProgress, ResetState and
    /// ClaimRewards all read it.
    /// </summary>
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
    /// Raised by OnClickComplete just before a claim attempt, with this row as the argument;
    /// onGetTaskOver is raised just after it.
    /// </summary>
    public event Action<TaskPanelItem> onGetTaskBegin;

    public event Action<TaskPanelItem> onGetTaskOver;

    /// <summary>
    /// Public copy of mTaskNode. SetData and SetDataNull always set both together, so they agree
    /// unless a caller assigns this one.
    /// </summary>
    public TaskNode taskNode { get; set; }

    private void Awake()
    {
        mTaskPanelItem = gameObject;
        mTaskPanelItemTransform = transform;
        mTaskPanelItem_RectTransform = mTaskPanelItem.GetComponent<RectTransform>();

        // Transform.Find returns null for a missing child, so the .gameObject on the next line
        // throws if the object has no direct child named "bg". The same holds for every lookup
        // below.
        mbgTransform = mTaskPanelItemTransform.Find("bg");
        mbg = mbgTransform.gameObject;
        mbg_RectTransform = mbg.GetComponent<RectTransform>();
        mbg_CanvasRenderer = mbg.GetComponent<CanvasRenderer>();
        mbg_Image = mbg.GetComponent<Image>();

        mdescriptionTransform = mTaskPanelItemTransform.Find("description");
        mdescription = mdescriptionTransform.gameObject;
        mdescription_RectTransform = mdescription.GetComponent<RectTransform>();
        mdescription_CanvasRenderer = mdescription.GetComponent<CanvasRenderer>();
        mdescription_Text = mdescription.GetComponent<Text>();

        mfillbgTransform = mTaskPanelItemTransform.Find("bar_frame");
        mfillbg = mfillbgTransform.gameObject;
        mfillbg_RectTransform = mfillbg.GetComponent<RectTransform>();
        mfillbg_CanvasRenderer = mfillbg.GetComponent<CanvasRenderer>();
        mfillbg_Image = mfillbg.GetComponent<Image>();

        // The lookups here follow a nested hierarchy: bar is searched under bar_frame, and
        // progress under bar, not under the root.
        mfillValueTransform = mfillbgTransform.Find("bar");
        mfillValue = mfillValueTransform.gameObject;
        mfillValue_RectTransform = mfillValue.GetComponent<RectTransform>();
        mfillValue_CanvasRenderer = mfillValue.GetComponent<CanvasRenderer>();
        mfillValue_Image = mfillValue.GetComponent<Image>();

        mprogressTransform = mfillValueTransform.Find("progress");
        mprogress = mprogressTransform.gameObject;
        mprogress_RectTransform = mprogress.GetComponent<RectTransform>();
        mprogress_CanvasRenderer = mprogress.GetComponent<CanvasRenderer>();
        mprogress_Text = mprogress.GetComponent<Text>();

        mImageTransform = mTaskPanelItemTransform.Find("image");
        mImage = mImageTransform.gameObject;
        mImage_RectTransform = mImage.GetComponent<RectTransform>();
        mImage_CanvasRenderer = mImage.GetComponent<CanvasRenderer>();
        mImage_Image = mImage.GetComponent<Image>();

        mgemRewardCountTransform = mTaskPanelItemTransform.Find("GemRewardCount");
        mgemRewardCount = mgemRewardCountTransform.gameObject;
        mgemRewardCount_RectTransform = mgemRewardCount.GetComponent<RectTransform>();
        mgemRewardCount_CanvasRenderer = mgemRewardCount.GetComponent<CanvasRenderer>();
        mgemRewardCount_Text = mgemRewardCount.GetComponent<Text>();

        mcompleteTransform = mTaskPanelItemTransform.Find("complete");
        mcomplete = mcompleteTransform.gameObject;
        mcomplete_RectTransform = mcomplete.GetComponent<RectTransform>();
        mcomplete_CanvasRenderer = mcomplete.GetComponent<CanvasRenderer>();
        mcomplete_Image = mcomplete.GetComponent<Image>();
        mcomplete_CustomButton = mcomplete.GetComponent<CustomButton>();

        mgettedTransform = mTaskPanelItemTransform.Find("TaskGetted");
        mgetted = mgettedTransform.gameObject;
        mgetted_RectTransform = mgetted.GetComponent<RectTransform>();
        mgetted_CanvasRenderer = mgetted.GetComponent<CanvasRenderer>();
        mgetted_Image = mgetted.GetComponent<Image>();

        // This is an assignment, not an addition, so it replaces any earlier handler on the
        // button, and the claim flow becomes its click action.
        mcomplete_CustomButton.onClick = OnClickComplete;
    }

    /// <summary>
    /// Shows the task at index of the task table in today's group: its text, progress and reward,
    /// and the claim button while it is completed and unclaimed.
    /// </summary>
    public void SetData(int index, int motorcycleIndex, int level)
    {
        TaskManager taskMgr = AppManager.Instance.Player.TaskMgr;
        TaskTemplate template = taskMgr.GetDailyTaskInfo(index, motorcycleIndex, level);
        // mTaskNode must be set before SetProgress and ResetState run, since both dereference it.
        mTaskNode = taskMgr.GetTaskNode(index);
        taskNode = mTaskNode;
        // Description and reward come from the template returned by GetDailyTaskInfo. SetProgress,
        // by contrast, takes its target from the node's own template.
        mdescription_Text.text = GameManager.GetText(template.description.key, template.value);
        mgemRewardCount_Text.text = template.gemRewardCount.ToString();
        // The current count for this task under the given motorcycle index and level.
        SetProgress(taskMgr.GetTaskCount(motorcycleIndex, level, index));
        // ResetState runs last so that it sees the node set above.
        ResetState();
    }

    /// <summary>
    /// A slot without a task: no text, an empty bar, nothing to claim.
    /// </summary>
    public void SetDataNull()
    {
        // Clearing the node makes ResetState hide both the claim button and the mark, and makes
        // ClaimRewards answer false.
        mTaskNode = null;
        taskNode = null;
        mdescription_Text.text = "";
        mgemRewardCount_Text.text = "";
        mprogress_Text.text = "";
        mfillValue_Image.fillAmount = 0;
        ResetState();
    }

    /// <summary>
    /// Grants the gem reward of the row's task when it is completed and not yet claimed, and answers
    /// true; otherwise nothing changes and the answer is false.
    /// </summary>
    public void ClaimRewards(Action<bool> callback)
    {
        // The && short-circuits: with no node the task manager is not called at all. Only a true
        // answer from ClaimTask leads to the reward.
        bool success = mTaskNode != null && AppManager.Instance.Player.TaskMgr.ClaimTask(mTaskNode.index);
        if (success)
        {
            TaskTemplate template = mTaskNode.GetTemplate();
            // Setting claimed locally lets ResetState below swap the button for the "got" mark
            // straight away.
            mTaskNode.claimed = true;
            GameManager.AddGem(template.gemRewardCount, "task");
            GameManager.TrackActivity(GameManager.eTrackActivityType.task, "gem", template.gemRewardCount, template.key);
            ResetState();
        }
        // The callback runs synchronously in both outcomes, so a caller always receives an answer.
        callback(success);
    }

    /// <summary>
    /// The bar and "count/target" of the row's task.
    /// </summary>
    private void SetProgress(int value)
    {
        // Example: a count of 3 with a target of 5 gives fillAmount 0.6 and the text "3/5". A
        // count of 7 is clamped to a full bar, but the text still shows "7/5".
        int target = mTaskNode.GetTemplate().value;
        mfillValue_Image.fillAmount = Mathf.Clamp01((float)value / target);
        mprogress_Text.text = value + "/" + target;
    }

    /// <summary>
    /// The claim button shows while the task is completed and unclaimed, the "got" mark once claimed.
    /// </summary>
    private void ResetState()
    {
        // Three cases: an incomplete task shows neither object, a completed unclaimed task shows
        // the button only, and a claimed task shows the mark only.
        mcomplete.SetActive(mTaskNode != null && mTaskNode.IsCompleted() && !mTaskNode.claimed);
        mgetted.SetActive(mTaskNode != null && mTaskNode.claimed);
    }

    private void OnClickComplete()
    {
        if (onGetTaskBegin != null)
        {
            onGetTaskBegin(this);
        }
        // onGetTaskOver fires whether or not the claim succeeded; the success flag is not passed
        // on to its handlers.
        ClaimRewards(success =>
        {
            if (onGetTaskOver != null)
            {
                onGetTaskOver(this);
            }
        });
    }
}
