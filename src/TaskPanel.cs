/*
 * Runs a daily task popup. A static factory loads the panel prefab synchronously and places a copy
 * under a given parent. Awake caches the child nodes by their paths in the prefab, wires the
 * buttons and, when a completed task group exists, lays out the page. A per-second tick then
 * drives the countdown to that group's end time. ResetPage builds the task rows once, reusing the
 * template row as row 0 and cloning it for the rest, and binds each row to the matching entry of
 * the task manager's current group; a claim, a refresh or the countdown's last second runs it
 * again. Task state is read from the player's TaskManager, and the panel itself keeps only the row
 * array and the cached references.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class TaskPanel : PopupPanel
{
    #region

    /// <summary>
    /// Each named child node is cached here as its GameObject, its Transform and the components the
    /// code needs, each with a read-only cc property for outside readers. They are all filled once
    /// in Awake, so none of them can be used before Awake has run.
    /// </summary>
    private GameObject mTaskPanel;
    private Transform mTaskPanelTransform;
    public GameObject ccTaskPanel => mTaskPanel;
    public Transform ccTaskPanelTransform => mTaskPanelTransform;
    private RectTransform mTaskPanel_RectTransform;
    public RectTransform ccTaskPanel_RectTransform => mTaskPanel_RectTransform;
    private GameObject mbg;
    private Transform mbgTransform;
    public GameObject ccbg => mbg;
    public Transform ccbgTransform => mbgTransform;
    private RectTransform mbg_RectTransform;
    public RectTransform ccbg_RectTransform => mbg_RectTransform;
    private CanvasRenderer mbg_CanvasRenderer;
    public CanvasRenderer ccbg_CanvasRenderer => mbg_CanvasRenderer;
    private Image mbg_Image;
    public Image ccbg_Image => mbg_Image;
    private GameObject mframe;
    private Transform mframeTransform;
    public GameObject ccframe => mframe;
    public Transform ccframeTransform => mframeTransform;
    private RectTransform mframe_RectTransform;
    public RectTransform ccframe_RectTransform => mframe_RectTransform;
    private CanvasRenderer mframe_CanvasRenderer;
    public CanvasRenderer ccframe_CanvasRenderer => mframe_CanvasRenderer;
    private Image mframe_Image;
    public Image ccframe_Image => mframe_Image;
    private GameObject mgrid;
    private Transform mgridTransform;
    public GameObject ccgrid => mgrid;
    public Transform ccgridTransform => mgridTransform;
    private RectTransform mgrid_RectTransform;
    public RectTransform ccgrid_RectTransform => mgrid_RectTransform;
    private GridLayoutGroup mgrid_GridLayoutGroup;
    public GridLayoutGroup ccgrid_GridLayoutGroup => mgrid_GridLayoutGroup;
    /// <summary>
    /// The template row sits under Grid and doubles as row 0 of mItems. ResetPage clones the other
    /// rows from it, so changes made to the template before the rows are built are copied into
    /// every clone.
    /// </summary>
    private GameObject mTaskPanelItem;
    private Transform mTaskPanelItemTransform;
    public GameObject ccTaskPanelItem => mTaskPanelItem;
    public Transform ccTaskPanelItemTransform => mTaskPanelItemTransform;
    private RectTransform mTaskPanelItem_RectTransform;
    public RectTransform ccTaskPanelItem_RectTransform => mTaskPanelItem_RectTransform;
    private TaskPanelItem mTaskPanelItem_TaskPanelItem;
    public TaskPanelItem ccTaskPanelItem_TaskPanelItem => mTaskPanelItem_TaskPanelItem;
    /// <summary>
    /// The description, bar, progress, image, gem count, complete and TaskGetted references below
    /// are looked up under the template row only, so they point into row 0 and never into the
    /// cloned rows.
    /// </summary>
    private GameObject mdescription;
    private Transform mdescriptionTransform;
    public GameObject ccdescription => mdescription;
    public Transform ccdescriptionTransform => mdescriptionTransform;
    private RectTransform mdescription_RectTransform;
    public RectTransform ccdescription_RectTransform => mdescription_RectTransform;
    private CanvasRenderer mdescription_CanvasRenderer;
    public CanvasRenderer ccdescription_CanvasRenderer => mdescription_CanvasRenderer;
    private Text mdescription_Text;
    public Text ccdescription_Text => mdescription_Text;
    private GameObject mfillbg;
    private Transform mfillbgTransform;
    public GameObject ccfillbg => mfillbg;
    public Transform ccfillbgTransform => mfillbgTransform;
    private RectTransform mfillbg_RectTransform;
    public RectTransform ccfillbg_RectTransform => mfillbg_RectTransform;
    private CanvasRenderer mfillbg_CanvasRenderer;
    public CanvasRenderer ccfillbg_CanvasRenderer => mfillbg_CanvasRenderer;
    private Image mfillbg_Image;
    public Image ccfillbg_Image => mfillbg_Image;
    private GameObject mfillValue;
    private Transform mfillValueTransform;
    public GameObject ccfillValue => mfillValue;
    public Transform ccfillValueTransform => mfillValueTransform;
    private RectTransform mfillValue_RectTransform;
    public RectTransform ccfillValue_RectTransform => mfillValue_RectTransform;
    private CanvasRenderer mfillValue_CanvasRenderer;
    public CanvasRenderer ccfillValue_CanvasRenderer => mfillValue_CanvasRenderer;
    private Image mfillValue_Image;
    public Image ccfillValue_Image => mfillValue_Image;
    private GameObject mprogress;
    private Transform mprogressTransform;
    public GameObject ccprogress => mprogress;
    public Transform ccprogressTransform => mprogressTransform;
    private RectTransform mprogress_RectTransform;
    public RectTransform ccprogress_RectTransform => mprogress_RectTransform;
    private CanvasRenderer mprogress_CanvasRenderer;
    public CanvasRenderer ccprogress_CanvasRenderer => mprogress_CanvasRenderer;
    private Text mprogress_Text;
    public Text ccprogress_Text => mprogress_Text;
    private GameObject mImage;
    private Transform mImageTransform;
    public GameObject ccImage => mImage;
    public Transform ccImageTransform => mImageTransform;
    private RectTransform mImage_RectTransform;
    public RectTransform ccImage_RectTransform => mImage_RectTransform;
    private CanvasRenderer mImage_CanvasRenderer;
    public CanvasRenderer ccImage_CanvasRenderer => mImage_CanvasRenderer;
    private Image mImage_Image;
    public Image ccImage_Image => mImage_Image;
    private GameObject mgemRewardCount;
    private Transform mgemRewardCountTransform;
    public GameObject ccgemRewardCount => mgemRewardCount;
    public Transform ccgemRewardCountTransform => mgemRewardCountTransform;
    private RectTransform mgemRewardCount_RectTransform;
    public RectTransform ccgemRewardCount_RectTransform => mgemRewardCount_RectTransform;
    private CanvasRenderer mgemRewardCount_CanvasRenderer;
    public CanvasRenderer ccgemRewardCount_CanvasRenderer => mgemRewardCount_CanvasRenderer;
    private Text mgemRewardCount_Text;
    public Text ccgemRewardCount_Text => mgemRewardCount_Text;
    private GameObject mcomplete;
    private Transform mcompleteTransform;
    public GameObject cccomplete => mcomplete;
    public Transform cccompleteTransform => mcompleteTransform;
    private RectTransform mcomplete_RectTransform;
    public RectTransform cccomplete_RectTransform => mcomplete_RectTransform;
    private CanvasRenderer mcomplete_CanvasRenderer;
    public CanvasRenderer cccomplete_CanvasRenderer => mcomplete_CanvasRenderer;
    private Image mcomplete_Image;
    public Image cccomplete_Image => mcomplete_Image;
    private CustomButton mcomplete_CustomButton;
    public CustomButton cccomplete_CustomButton => mcomplete_CustomButton;
    private GameObject mgetted;
    private Transform mgettedTransform;
    public GameObject ccgetted => mgetted;
    public Transform ccgettedTransform => mgettedTransform;
    private RectTransform mgetted_RectTransform;
    public RectTransform ccgetted_RectTransform => mgetted_RectTransform;
    private CanvasRenderer mgetted_CanvasRenderer;
    public CanvasRenderer ccgetted_CanvasRenderer => mgetted_CanvasRenderer;
    private Image mgetted_Image;
    public Image ccgetted_Image => mgetted_Image;
    private GameObject mclose;
    private Transform mcloseTransform;
    public GameObject ccclose => mclose;
    public Transform cccloseTransform => mcloseTransform;
    private RectTransform mclose_RectTransform;
    public RectTransform ccclose_RectTransform => mclose_RectTransform;
    private CanvasRenderer mclose_CanvasRenderer;
    public CanvasRenderer ccclose_CanvasRenderer => mclose_CanvasRenderer;
    private Image mclose_Image;
    public Image ccclose_Image => mclose_Image;
    private CustomButton mclose_CustomButton;
    public CustomButton ccclose_CustomButton => mclose_CustomButton;
    private GameObject mrefresh;
    private Transform mrefreshTransform;
    public GameObject ccrefresh => mrefresh;
    public Transform ccrefreshTransform => mrefreshTransform;
    private RectTransform mrefresh_RectTransform;
    public RectTransform ccrefresh_RectTransform => mrefresh_RectTransform;
    private CanvasRenderer mrefresh_CanvasRenderer;
    public CanvasRenderer ccrefresh_CanvasRenderer => mrefresh_CanvasRenderer;
    private Image mrefresh_Image;
    public Image ccrefresh_Image => mrefresh_Image;
    private CustomButton mrefresh_CustomButton;
    public CustomButton ccrefresh_CustomButton => mrefresh_CustomButton;
    private GameObject mnothanks;
    private Transform mnothanksTransform;
    public GameObject ccnothanks => mnothanks;
    public Transform ccnothanksTransform => mnothanksTransform;
    private RectTransform mnothanks_RectTransform;
    public RectTransform ccnothanks_RectTransform => mnothanks_RectTransform;
    private CanvasRenderer mnothanks_CanvasRenderer;
    public CanvasRenderer ccnothanks_CanvasRenderer => mnothanks_CanvasRenderer;
    private Text mnothanks_Text;
    public Text ccnothanks_Text => mnothanks_Text;
    private CustomButton mnothanks_CustomButton;
    public CustomButton ccnothanks_CustomButton => mnothanks_CustomButton;
    private GameObject mcountdownNode;
    private Transform mcountdownNodeTransform;
    public GameObject cccountdownNode => mcountdownNode;
    public Transform cccountdownNodeTransform => mcountdownNodeTransform;
    private RectTransform mcountdownNode_RectTransform;
    public RectTransform cccountdownNode_RectTransform => mcountdownNode_RectTransform;
    private GameObject mcountdownIcon;
    private Transform mcountdownIconTransform;
    public GameObject cccountdownIcon => mcountdownIcon;
    public Transform cccountdownIconTransform => mcountdownIconTransform;
    private RectTransform mcountdownIcon_RectTransform;
    public RectTransform cccountdownIcon_RectTransform => mcountdownIcon_RectTransform;
    private CanvasRenderer mcountdownIcon_CanvasRenderer;
    public CanvasRenderer cccountdownIcon_CanvasRenderer => mcountdownIcon_CanvasRenderer;
    private Image mcountdownIcon_Image;
    public Image cccountdownIcon_Image => mcountdownIcon_Image;
    private GameObject mcountdown;
    private Transform mcountdownTransform;
    public GameObject cccountdown => mcountdown;
    public Transform cccountdownTransform => mcountdownTransform;
    private RectTransform mcountdown_RectTransform;
    public RectTransform cccountdown_RectTransform => mcountdown_RectTransform;
    private CanvasRenderer mcountdown_CanvasRenderer;
    public CanvasRenderer cccountdown_CanvasRenderer => mcountdown_CanvasRenderer;
    private Text mcountdown_Text;
    public Text cccountdown_Text => mcountdown_Text;
    #endregion



    /// <summary>
    /// Set in Awake from the player before any lookup or ResetPage call that reads it.
    /// </summary>
    private TaskManager mTaskMgr = null;

    /// <summary>
    /// Null until ResetPage first builds the rows. Its length is fixed by the task count at that
    /// moment, and later ResetPage calls index it with the current count, so that count must not
    /// grow past it.
    /// </summary>
    private TaskPanelItem[] mItems = null;
    /// <summary>
    /// Opens the panel only while the task manager holds a completed task group. Otherwise nothing
    /// is created and closeCallback is never attached or run.
    /// </summary>
    public static void CreateWhenHasCompletedTask(Transform parent, Action closeCallback)
    {
        if (AppManager.Instance.Player.TaskMgr.CompletedTasksGroup != null)
        {
            Create(parent, closeCallback);
        }
    }

    /// <summary>
    /// LoadSync hands the loaded prefab to the lambda. For an active prefab, Unity runs Awake
    /// inside Instantiate, so the page is already laid out by the time the close callback is
    /// attached.
    /// </summary>
    public static void Create(Transform parent, Action closeCallback)
    {
        var assetbundlePath = "UIPrefabs/TaskPanel";
        var assetName = "TaskPanel";
        AppManager.Instance.mResourcesManager.LoadSync<GameObject>(assetbundlePath, assetName,
            prefab =>
            {
                // Parenting at instantiation puts the panel in the caller's UI hierarchy from the
                // start.
                var go = Instantiate<GameObject>(prefab, parent);
                var panel = go.GetComponent<TaskPanel>();
                panel.AssignCloseCallback(closeCallback);
            });
    }

    /// <summary>
    /// The lookups must come before the button wiring and before ResetPage, because ResetPage reads
    /// mbg, mframe, mgrid, the button rects and the template row.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        mTaskMgr = AppManager.Instance.Player.TaskMgr;

        // Transform.Find returns null for a missing name, and the following .gameObject then
        // throws. Every child name here must therefore match the prefab hierarchy exactly.
        mTaskPanelTransform = transform.Find("TaskPanel");
        mTaskPanel = mTaskPanelTransform.gameObject;
        mTaskPanel_RectTransform = mTaskPanel.GetComponent<RectTransform>();

        mbgTransform = mTaskPanelTransform.Find("adBg");
        mbg = mbgTransform.gameObject;
        mbg_RectTransform = mbg.GetComponent<RectTransform>();
        mbg_CanvasRenderer = mbg.GetComponent<CanvasRenderer>();
        mbg_Image = mbg.GetComponent<Image>();

        mframeTransform = mTaskPanelTransform.Find("frame");
        mframe = mframeTransform.gameObject;
        mframe_RectTransform = mframe.GetComponent<RectTransform>();
        mframe_CanvasRenderer = mframe.GetComponent<CanvasRenderer>();
        mframe_Image = mframe.GetComponent<Image>();

        mgridTransform = mTaskPanelTransform.Find("Grid");
        mgrid = mgridTransform.gameObject;
        mgrid_RectTransform = mgrid.GetComponent<RectTransform>();
        mgrid_GridLayoutGroup = mgrid.GetComponent<GridLayoutGroup>();

        mTaskPanelItemTransform = mgridTransform.Find("TaskItem");
        mTaskPanelItem = mTaskPanelItemTransform.gameObject;
        mTaskPanelItem_RectTransform = mTaskPanelItem.GetComponent<RectTransform>();
        mTaskPanelItem_TaskPanelItem = mTaskPanelItem.GetComponent<TaskPanelItem>();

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

        mcloseTransform = mTaskPanelTransform.Find("close");
        mclose = mcloseTransform.gameObject;
        mclose_RectTransform = mclose.GetComponent<RectTransform>();
        mclose_CanvasRenderer = mclose.GetComponent<CanvasRenderer>();
        mclose_Image = mclose.GetComponent<Image>();
        mclose_CustomButton = mclose.GetComponent<CustomButton>();

        mrefreshTransform = mTaskPanelTransform.Find("Refresh");
        mrefresh = mrefreshTransform.gameObject;
        mrefresh_RectTransform = mrefresh.GetComponent<RectTransform>();
        mrefresh_CanvasRenderer = mrefresh.GetComponent<CanvasRenderer>();
        mrefresh_Image = mrefresh.GetComponent<Image>();
        mrefresh_CustomButton = mrefresh.GetComponent<CustomButton>();

        mnothanksTransform = mTaskPanelTransform.Find("nothanks");
        mnothanks = mnothanksTransform.gameObject;
        mnothanks_RectTransform = mnothanks.GetComponent<RectTransform>();
        mnothanks_CanvasRenderer = mnothanks.GetComponent<CanvasRenderer>();
        mnothanks_Text = mnothanks.GetComponent<Text>();
        mnothanks_CustomButton = mnothanks.GetComponent<CustomButton>();

        mcountdownNodeTransform = mTaskPanelTransform.Find("CountdownNode");
        mcountdownNode = mcountdownNodeTransform.gameObject;
        mcountdownNode_RectTransform = mcountdownNode.GetComponent<RectTransform>();

        mcountdownIconTransform = mcountdownNodeTransform.Find("icon_clock_02");
        mcountdownIcon = mcountdownIconTransform.gameObject;
        mcountdownIcon_RectTransform = mcountdownIcon.GetComponent<RectTransform>();
        mcountdownIcon_CanvasRenderer = mcountdownIcon.GetComponent<CanvasRenderer>();
        mcountdownIcon_Image = mcountdownIcon.GetComponent<Image>();

        mcountdownTransform = mcountdownNodeTransform.Find("Countdown");
        mcountdown = mcountdownTransform.gameObject;
        mcountdown_RectTransform = mcountdown.GetComponent<RectTransform>();
        mcountdown_CanvasRenderer = mcountdown.GetComponent<CanvasRenderer>();
        mcountdown_Text = mcountdown.GetComponent<Text>();

        // Close and no-thanks share the same handler, so both close the popup the same way.
        mclose_CustomButton.onClick = Close;
        mnothanks_CustomButton.onClick = Close;
        mrefresh_CustomButton.onClick = OnClickRefresh;
        
        Debug.Log("CompletedTasksGroup: " + mTaskMgr.CompletedTasksGroup);
        // Without a completed group the page is left as the prefab shows it and no rows are built.
        // In that case mItems stays null, which ResetTask's null-conditional access allows.
        if (mTaskMgr.CompletedTasksGroup != null)
        {
            ResetPage();
            //analytics
            AppManager.Instance.AnalyticsMgr.TrackTaskPanelShown();
        }

        // The per-second tick updates the countdown text and, at the end of the group's time,
        // replaces fresh tasks and rebinds the page.
        PlayerPrefsManager.Instance.AddTickListener(PlayerPrefsManager.Timer_BySecond, OnTickBySecond);
    }

    /// <summary>
    /// Replaces the slots that the manager flags as today's fresh tasks and rebinds their rows, when
    /// ResetPage has built them (rows are addressed by the same position i); the ResetPage that
    /// follows builds and binds them otherwise.
    /// </summary>
    private void ResetTask()
    {
        // Slots are addressed by position i, the same index ResetPage uses for mItems. The
        // manager's fresh-task check and ResetTask both take that position, not the task index
        // stored in the slot.
        int[] taskindexes = mTaskMgr.CurrentTasksGroup.taskindexes;
        int taskcount = taskindexes.Length;
        // Motorcycle and level are read once, and the same pair is used for every slot reset in this
        // pass.
        var id = AppManager.Instance.Player.Level.MotorcycleIndex;
        var curLevel = AppManager.Instance.Player.Level.CurLevel;

        // The loop re-reads taskindexes[i] after ResetTask. It passes whatever value that array
        // holds then, so any slot replaced in place is bound with its new task index.
        for (int i = 0; i < taskcount; ++i)
        {
            if (mTaskMgr.IsIndexOfTodayFreshTasks(i))
            {
                Debug.LogError("ResetTask by self");
                mTaskMgr.ResetTask(3, id, curLevel, i);
                // mItems?[i] skips binding when the rows were never built. When they were, i must
                // be within mItems or this indexing throws.
                mItems?[i].SetData(taskindexes[i], id, curLevel);
            }
        }


    }


    /// <summary>
    /// Does nothing without a completed group. While one exists, each tick shows the time left
    /// until its endTime, and once that time has run out, the page is reset.
    /// </summary>
    private void OnTickBySecond()
    {
        var group = mTaskMgr.CompletedTasksGroup;
        if (group != null)
        {
            System.TimeSpan span = group.endTime - DateTime.Now;
              if (span.TotalSeconds >= 0)
            {
                // Hours, Minutes and Seconds are components of the span, not totals. Each branch
                // therefore shows only the largest nonzero one among them: 2h 5m 10s shows "2h",
                // and 0h 0m 45s shows "45s".
                if (span.Hours > 0)
                {
                    mcountdown_Text.text = $"{span.Hours}h";
                }
                else if (span.Minutes > 0)
                {
                    mcountdown_Text.text = $"{span.Minutes}m";
                }
                else
                {
                    mcountdown_Text.text = $"{span.Seconds}s";
                }

                // Fires on a tick that lands within the last second before endTime. ResetTask runs
                // first, so the slots are replaced before ResetPage rebinds the rows.
                if (span.TotalSeconds < 1)
                {
                    ResetTask();
                    ResetPage();
                }
            }
            else
            {
                // Once endTime has passed, every tick calls ResetPage alone without ResetTask, so
                // a tick that skips the last-second window never replaces the fresh slots from
                // here.
                ResetPage();
            }
        }

    }



    private void ResetPage()
    {

        Debug.Log("ResetPage CanStartRefreshTask: " + mTaskMgr.CanStartRefreshTask);
        bool hasCompletedTask = mTaskMgr.CompletedTasksGroup != null;
        // Debug option in hours, used only in the check below. When the current time is past
        // endTime plus these hours, the method only logs, and the rest of the method runs the same
        // either way.
        var time = PlayerPrefsManager.Instance.mDebugOptionsInfo.RefreshTaskTimeHours;
        if (hasCompletedTask && DateTime.Now > (mTaskMgr.CompletedTasksGroup.endTime.AddHours(time)))
        {
            Debug.LogError("??...............................");
        }
        // True while today's count of refreshed tasks is under the daily maximum. It drives only
        // the frame's opacity at the end of this method.
        bool startFreshened = mTaskMgr.FreshenedTasksCount < TaskManager.MAX_FRESHED_DAILY_COUNT;
        int[] taskindexes = mTaskMgr.CurrentTasksGroup.taskindexes;
        int taskcount = taskindexes.Length;
        // These four nodes are forced on each time, whatever state the prefab or an earlier call
        // left them in.
        mbg.SetActive(true);
        mframe.SetActive(true);
        mgrid.SetActive(true);
        mclose.SetActive(true);
        if (!hasCompletedTask)
        {
            // With no completed group, the refresh and no-thanks buttons are inset 227 units from
            // each side of their anchors. With one, the inset is 56, so the buttons are wider.
            // Both buttons always get the same insets.
            mrefresh_RectTransform.offsetMin = new Vector2(227, 0);
            mrefresh_RectTransform.offsetMax = new Vector2(-227, 0);
            mnothanks_RectTransform.offsetMin = new Vector2(227, 0);
            mnothanks_RectTransform.offsetMax = new Vector2(-227, 0);
        }
        else
        {
            mrefresh_RectTransform.offsetMin = new Vector2(56, 0);
            mrefresh_RectTransform.offsetMax = new Vector2(-56, 0);
            mnothanks_RectTransform.offsetMin = new Vector2(56, 0);
            mnothanks_RectTransform.offsetMax = new Vector2(-56, 0);
        }
        // Raising offsetMin and offsetMax by the same 235 moves the grid up by 235 without
        // changing its size.
        mgrid_RectTransform.offsetMin = new Vector2(0, 235);
        mgrid_RectTransform.offsetMax = new Vector2(0, 235);
        //update taskitems
        if (mItems == null || mItems.Length == 0)
        {
            mItems = new TaskPanelItem[taskcount];
            for (int i = 0; i < taskcount; ++i)
            {
                if (i == 0)
                {
                    // Row 0 is the template itself, so a group of n tasks adds n - 1 clones under
                    // the grid. For example, 3 tasks give the template plus 2 copies.
                    mItems[0] = mTaskPanelItem_TaskPanelItem;
                }
                else
                {
                    var go = Instantiate<GameObject>(mTaskPanelItem, mgrid.transform);
                    mItems[i] = go.GetComponent<TaskPanelItem>();
                }
            }
            // Handlers are attached only when the rows are built, so repeated ResetPage calls do
            // not subscribe them again.
            foreach (TaskPanelItem item in mItems)
            {
                item.onGetTaskBegin += OnGetTaskBegin;
                item.onGetTaskOver += OnGetTaskOver;
            }
        }

        // Both values are read once and shared by all rows in this pass.
        int id = AppManager.Instance.Player.Level.MotorcycleIndex;
        int level = AppManager.Instance.Player.Level.CurLevel;
        for (int i = 0; i < taskcount; i++)
        {
            TaskTemplate iteminfo = mTaskMgr.GetDailyTaskInfo(taskindexes[i], id, level);
            var curLevel = AppManager.Instance.Player.Level.CurLevel;
            // The progress value is used only in the log line below and does not affect what the
            // row shows.
            var progress = mTaskMgr.GetTaskCount(id, curLevel, taskindexes[i]);
            Debug.LogError(string.Format("Curcurlevel: {0} {1} {2}", curLevel, taskindexes[i], progress));
            // A task index with no info for this motorcycle and level shows an empty row instead of
            // being skipped, so row positions stay aligned with taskindexes.
            if (iteminfo == null)
            {
                mItems[i].SetDataNull();
            }
            else
            {
                mItems[i].SetData(taskindexes[i], id, curLevel);
            }
        }
        // The frame is drawn at full opacity while refreshes remain today, and at half opacity
        // once the daily maximum is reached.
        mframe_Image.color = new Color(1, 1, 1, startFreshened ? 1f : 0.5f);
    }

    /// <summary>
    /// Attached to every row's claim-begin event but does nothing.
    /// </summary>
    private void OnGetTaskBegin(TaskPanelItem sender)
    {

    }

    /// <summary>
    /// After a claim the page is laid out again: with nothing left to claim it takes the narrow layout.
    /// </summary>
    private void OnGetTaskOver(TaskPanelItem sender)
    {
        // ResetPage re-reads the completed group and the current task indexes, so the row states
        // and button widths reflect the claim.
        ResetPage();
    }


    /// <summary>
    /// The refresh button goes through the template row, which is row 0, to claim rewards. Only on
    /// success are the tasks reset, the local data uploaded and the page rebuilt.
    /// </summary>
    private void OnClickRefresh()
    {
        mTaskPanelItem_TaskPanelItem.ClaimRewards((success =>
        {
            if (success)
            {
                mTaskMgr.ResetTask(3);
				TaskManager.UploadLocalData();
                ResetPage();
            }



            //analytics
            AppManager.Instance.AnalyticsMgr.RewardFreshTracking();
        }));
    }

    /// <summary>
    /// Gives the base popup the same TaskPanel node that Awake caches, through a new array built on
    /// each read.
    /// </summary>
    protected override Transform[] popupTransforms
    {
        get { return new Transform[] { transform.Find("TaskPanel") }; }
    }

    /// <summary>
    /// closeCallback runs when the popup closes.
    /// </summary>
    public void AssignCloseCallback(Action closeCallback)
    {
        // Each call adds another handler rather than replacing earlier ones, so attaching the same
        // callback twice runs it twice.
        onClose += closeCallback;
    }
}
