/*
 * Drives an in-game HUD overlay for a level. Create loads the root prefab under a parent, and
 * SetType then adds a sub-prefab for game and boss levels or, for theme levels, caches the theme
 * icons already in the root. Each frame Update reads the public gameWorldMap, host and boss
 * references to stretch a progress bar and move its marker, pin an info box over the fighting AI
 * rider while mAIInfoIsShow is set, or scale the boss health bar. ShowAttackAI raises that flag
 * and runs timed DOTween fades on the box, and the flag is cleared when the box's fade-out ends.
 * Play, Show and Hide only set bools on an animator, and the cc properties hand out the cached
 * references.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class GameSceneLevelInfo : MonoBehaviour
{
    /// <summary>
    /// Cached references to the root and its named child elements, one group per element: its
    /// GameObject, Transform, RectTransform and the graphic components on it. Awake fills the root
    /// group and InitThemeLevelInfo fills the theme icon groups, while Update and ShowAttackAI read
    /// the rest.
    /// </summary>
    private GameObject mGameSceneLevelInfo;
    private Transform mGameSceneLevelInfoTransform;
    private RectTransform mGameSceneLevelInfo_RectTransform;
    private CanvasGroup mGameSceneLevelInfo_CanvasGroup;
    private GameObject mlaunchNode;
    private Transform mlaunchNodeTransform;
    private RectTransform mlaunchNode_RectTransform;
    private GameObject mlevel;
    private Transform mlevelTransform;
    private RectTransform mlevel_RectTransform;
    private CanvasRenderer mlevel_CanvasRenderer;
    private Text mlevel_Text;
    private Shadow mlevel_Shadow;
    private GameObject mlevelInfoBg;
    private Transform mlevelInfoBgTransform;
    private RectTransform mlevelInfoBg_RectTransform;
    private CanvasRenderer mlevelInfoBg_CanvasRenderer;
    private Image mlevelInfoBg_Image;
    private GameObject mcurrentThemeIcon;
    private Transform mcurrentThemeIconTransform;
    private RectTransform mcurrentThemeIcon_RectTransform;
    private CanvasRenderer mcurrentThemeIcon_CanvasRenderer;
    private Image mcurrentThemeIcon_Image;
    private GameObject mnextThemeIcon;
    private Transform mnextThemeIconTransform;
    private RectTransform mnextThemeIcon_RectTransform;
    private CanvasRenderer mnextThemeIcon_CanvasRenderer;
    private Image mnextThemeIcon_Image;
    private GameObject mlevelNodes;
    private Transform mlevelNodesTransform;
    private RectTransform mlevelNodes_RectTransform;
    private GameObject mlevelNode;
    private Transform mlevelNodeTransform;
    private RectTransform mlevelNode_RectTransform;
    private CanvasRenderer mlevelNode_CanvasRenderer;
    private Image mlevelNode_Image;
    private GameObject mtag;
    private Transform mtagTransform;
    private RectTransform mtag_RectTransform;
    private CanvasRenderer mtag_CanvasRenderer;
    private Image mtag_Image;
    /// <summary>
    /// Boss HP bar: Update collapses the background's width and scales the bar's width by the
    /// boss's HP.
    /// </summary>
    private GameObject mbossNode;
    private Transform mbossNodeTransform;
    private RectTransform mbossNode_RectTransform;
    private GameObject mbossHpBG;
    private Transform mbossHpBGTransform;
    private RectTransform mbossHpBG_RectTransform;
    private CanvasRenderer mbossHpBG_CanvasRenderer;
    private Image mbossHpBG_Image;
    private GameObject mbossHp;
    private Transform mbossHpTransform;
    private RectTransform mbossHp_RectTransform;
    private CanvasRenderer mbossHp_CanvasRenderer;
    private Image mbossHp_Image;
    /// <summary>
    /// Marker that Update slides along the progress bar so it sits at the bar's current fill point.
    /// </summary>
    private GameObject minGameNode;
    private Transform minGameNodeTransform;
    private RectTransform minGameNode_RectTransform;
    private GameObject mgameProgressBg;
    private Transform mgameProgressBgTransform;
    private RectTransform mgameProgressBg_RectTransform;
    private CanvasRenderer mgameProgressBg_CanvasRenderer;
    private Image mgameProgressBg_Image;
    /// <summary>
    /// Progress fill, whose x scale Update sets to the map progress fraction each frame.
    /// </summary>
    private GameObject mgameProgress;
    private Transform mgameProgressTransform;
    private RectTransform mgameProgress_RectTransform;
    private CanvasRenderer mgameProgress_CanvasRenderer;
    private Image mgameProgress_Image;
    private GameObject mlevelIndex;
    private Transform mlevelIndexTransform;
    private RectTransform mlevelIndex_RectTransform;
    private CanvasRenderer mlevelIndex_CanvasRenderer;
    private Text mlevelIndex_Text;
    private GameObject mdescription;
    private Transform mdescriptionTransform;
    private RectTransform mdescription_RectTransform;
    private CanvasRenderer mdescription_CanvasRenderer;
    private Text mdescription_Text;
    private Shadow mdescription_Shadow;
    /// <summary>
    /// Box pinned over the fighting AI rider. ShowAttackAI fades its Image, name Text and HP and
    /// death-line Images in and out together, and Update toggles it active.
    /// </summary>
    private GameObject maiInfoBox;
    private Transform maiInfoBoxTransform;
    private RectTransform maiInfoBox_RectTransform;
    private CanvasRenderer maiInfoBox_CanvasRenderer;
    private Image maiInfoBox_Image;
    private CanvasGroup maiInfoBox_CanvasGroup;
    private GameObject maiName;
    private Transform maiNameTransform;
    private RectTransform maiName_RectTransform;
    private CanvasRenderer maiName_CanvasRenderer;
    private Text maiName_Text;
    private GameObject maiHp;
    private Transform maiHpTransform;
    private RectTransform maiHp_RectTransform;
    private CanvasRenderer maiHp_CanvasRenderer;
    private Image maiHp_Image;
    private GameObject maiDeathLine;
    private Transform maiDeathLineTransform;
    private RectTransform maiDeathLine_RectTransform;
    private CanvasRenderer maiDeathLine_CanvasRenderer;
    private Image maiDeathLine_Image;
    /// <summary>
    /// Label raised above the box by rank in Update and faded out, with an outline dip, by
    /// ShowAttackAI.
    /// </summary>
    private GameObject maiFlyNumber;
    private Transform maiFlyNumberTransform;
    private RectTransform maiFlyNumber_RectTransform;
    private CanvasRenderer maiFlyNumber_CanvasRenderer;
    private Text maiFlyNumber_Text;
    private Outline maiFlyNumber_Outline;
    /// <summary>
    /// Set from outside. While gameWorldMap is null, Update does nothing at all. Update null-checks
    /// host and boss separately before using them.
    /// </summary>
    public GameWorldMap gameWorldMap;
    public MotorcycleHost host;
    public Boss boss;
    /// <summary>
    /// Set once by SetType. Update reads it each frame to pick which HUD branch runs.
    /// </summary>
    private LevelType mLevelType;
    /// <summary>
    /// True from a ShowAttackAI call until that call's box fade-out completes. Update positions the
    /// AI box only while it is set.
    /// </summary>
    private bool mAIInfoIsShow;
    /// <summary>
    /// Rank read from host the last time the box was positioned; it sets the fly number's height.
    /// </summary>
    private int mLastRank;
    /// <summary>
    /// mMainCamera projects world positions to viewport and screen space. mCanvasCamera is the
    /// camera passed when converting those screen points into this rect.
    /// </summary>
    private Camera mMainCamera;
    private Camera mCanvasCamera;
    /// <summary>
    /// Last HP read from boss in Update, used for the boss HP bar fraction.
    /// </summary>
    private int mLastBossHP;

    /// <summary>
    /// Read-only accessors that return the cached references unchanged. Reference fields start as
    /// null, so each one returns null until its caching step has run.
    /// </summary>
    public GameObject ccGameSceneLevelInfo
    {
        get { 
            return this.mGameSceneLevelInfo;
        }
    }

    public Transform ccGameSceneLevelInfoTransform
    {
        get { 
            return this.mGameSceneLevelInfoTransform;
        }
    }

    public RectTransform ccGameSceneLevelInfo_RectTransform
    {
        get { 
            return this.mGameSceneLevelInfo_RectTransform;
        }
    }

    public CanvasGroup ccGameSceneLevelInfo_CanvasGroup
    {
        get { 
            return this.mGameSceneLevelInfo_CanvasGroup;
        }
    }

    public GameObject cclaunchNode
    {
        get { 
            return this.mlaunchNode;
        }
    }

    public Transform cclaunchNodeTransform
    {
        get { 
            return this.mlaunchNodeTransform;
        }
    }

    public RectTransform cclaunchNode_RectTransform
    {
        get { 
            return this.mlaunchNode_RectTransform;
        }
    }

    public GameObject cclevel
    {
        get { 
            return this.mlevel;
        }
    }

    public Transform cclevelTransform
    {
        get { 
            return this.mlevelTransform;
        }
    }

    public RectTransform cclevel_RectTransform
    {
        get { 
            return this.mlevel_RectTransform;
        }
    }

    public CanvasRenderer cclevel_CanvasRenderer
    {
        get { 
            return this.mlevel_CanvasRenderer;
        }
    }

    public Text cclevel_Text
    {
        get { 
            return this.mlevel_Text;
        }
    }

    public Shadow cclevel_Shadow
    {
        get { 
            return this.mlevel_Shadow;
        }
    }

    public GameObject cclevelInfoBg
    {
        get { 
            return this.mlevelInfoBg;
        }
    }

    public Transform cclevelInfoBgTransform
    {
        get { 
            return this.mlevelInfoBgTransform;
        }
    }

    public RectTransform cclevelInfoBg_RectTransform
    {
        get { 
            return this.mlevelInfoBg_RectTransform;
        }
    }

    public CanvasRenderer cclevelInfoBg_CanvasRenderer
    {
        get { 
            return this.mlevelInfoBg_CanvasRenderer;
        }
    }

    public Image cclevelInfoBg_Image
    {
        get { 
            return this.mlevelInfoBg_Image;
        }
    }

    public GameObject cccurrentThemeIcon
    {
        get { 
            return this.mcurrentThemeIcon;
        }
    }

    public Transform cccurrentThemeIconTransform
    {
        get { 
            return this.mcurrentThemeIconTransform;
        }
    }

    public RectTransform cccurrentThemeIcon_RectTransform
    {
        get { 
            return this.mcurrentThemeIcon_RectTransform;
        }
    }

    public CanvasRenderer cccurrentThemeIcon_CanvasRenderer
    {
        get { 
            return this.mcurrentThemeIcon_CanvasRenderer;
        }
    }

    public Image cccurrentThemeIcon_Image
    {
        get { 
            return this.mcurrentThemeIcon_Image;
        }
    }

    public GameObject ccnextThemeIcon
    {
        get { 
            return this.mnextThemeIcon;
        }
    }

    public Transform ccnextThemeIconTransform
    {
        get { 
            return this.mnextThemeIconTransform;
        }
    }

    public RectTransform ccnextThemeIcon_RectTransform
    {
        get { 
            return this.mnextThemeIcon_RectTransform;
        }
    }

    public CanvasRenderer ccnextThemeIcon_CanvasRenderer
    {
        get { 
            return this.mnextThemeIcon_CanvasRenderer;
        }
    }

    public Image ccnextThemeIcon_Image
    {
        get { 
            return this.mnextThemeIcon_Image;
        }
    }

    public GameObject cclevelNodes
    {
        get { 
            return this.mlevelNodes;
        }
    }

    public Transform cclevelNodesTransform
    {
        get { 
            return this.mlevelNodesTransform;
        }
    }

    public RectTransform cclevelNodes_RectTransform
    {
        get { 
            return this.mlevelNodes_RectTransform;
        }
    }

    public GameObject cclevelNode
    {
        get { 
            return this.mlevelNode;
        }
    }

    public Transform cclevelNodeTransform
    {
        get { 
            return this.mlevelNodeTransform;
        }
    }

    public RectTransform cclevelNode_RectTransform
    {
        get { 
            return this.mlevelNode_RectTransform;
        }
    }

    public CanvasRenderer cclevelNode_CanvasRenderer
    {
        get { 
            return this.mlevelNode_CanvasRenderer;
        }
    }

    public Image cclevelNode_Image
    {
        get { 
            return this.mlevelNode_Image;
        }
    }

    public GameObject cctag
    {
        get { 
            return this.mtag;
        }
    }

    public Transform cctagTransform
    {
        get { 
            return this.mtagTransform;
        }
    }

    public RectTransform cctag_RectTransform
    {
        get { 
            return this.mtag_RectTransform;
        }
    }

    public CanvasRenderer cctag_CanvasRenderer
    {
        get { 
            return this.mtag_CanvasRenderer;
        }
    }

    public Image cctag_Image
    {
        get { 
            return this.mtag_Image;
        }
    }

    public GameObject ccbossNode
    {
        get { 
            return this.mbossNode;
        }
    }

    public Transform ccbossNodeTransform
    {
        get { 
            return this.mbossNodeTransform;
        }
    }

    public RectTransform ccbossNode_RectTransform
    {
        get { 
            return this.mbossNode_RectTransform;
        }
    }

    public GameObject ccbossHpBG
    {
        get { 
            return this.mbossHpBG;
        }
    }

    public Transform ccbossHpBGTransform
    {
        get { 
            return this.mbossHpBGTransform;
        }
    }

    public RectTransform ccbossHpBG_RectTransform
    {
        get { 
            return this.mbossHpBG_RectTransform;
        }
    }

    public CanvasRenderer ccbossHpBG_CanvasRenderer
    {
        get { 
            return this.mbossHpBG_CanvasRenderer;
        }
    }

    public Image ccbossHpBG_Image
    {
        get { 
            return this.mbossHpBG_Image;
        }
    }

    public GameObject ccbossHp
    {
        get { 
            return this.mbossHp;
        }
    }

    public Transform ccbossHpTransform
    {
        get { 
            return this.mbossHpTransform;
        }
    }

    public RectTransform ccbossHp_RectTransform
    {
        get { 
            return this.mbossHp_RectTransform;
        }
    }

    public CanvasRenderer ccbossHp_CanvasRenderer
    {
        get { 
            return this.mbossHp_CanvasRenderer;
        }
    }

    public Image ccbossHp_Image
    {
        get { 
            return this.mbossHp_Image;
        }
    }

    public GameObject ccinGameNode
    {
        get { 
            return this.minGameNode;
        }
    }

    public Transform ccinGameNodeTransform
    {
        get { 
            return this.minGameNodeTransform;
        }
    }

    public RectTransform ccinGameNode_RectTransform
    {
        get { 
            return this.minGameNode_RectTransform;
        }
    }

    public GameObject ccgameProgressBg
    {
        get { 
            return this.mgameProgressBg;
        }
    }

    public Transform ccgameProgressBgTransform
    {
        get { 
            return this.mgameProgressBgTransform;
        }
    }

    public RectTransform ccgameProgressBg_RectTransform
    {
        get { 
            return this.mgameProgressBg_RectTransform;
        }
    }

    public CanvasRenderer ccgameProgressBg_CanvasRenderer
    {
        get { 
            return this.mgameProgressBg_CanvasRenderer;
        }
    }

    public Image ccgameProgressBg_Image
    {
        get { 
            return this.mgameProgressBg_Image;
        }
    }

    public GameObject ccgameProgress
    {
        get { 
            return this.mgameProgress;
        }
    }

    public Transform ccgameProgressTransform
    {
        get { 
            return this.mgameProgressTransform;
        }
    }

    public RectTransform ccgameProgress_RectTransform
    {
        get { 
            return this.mgameProgress_RectTransform;
        }
    }

    public CanvasRenderer ccgameProgress_CanvasRenderer
    {
        get { 
            return this.mgameProgress_CanvasRenderer;
        }
    }

    public Image ccgameProgress_Image
    {
        get { 
            return this.mgameProgress_Image;
        }
    }

    public GameObject cclevelIndex
    {
        get { 
            return this.mlevelIndex;
        }
    }

    public Transform cclevelIndexTransform
    {
        get { 
            return this.mlevelIndexTransform;
        }
    }

    public RectTransform cclevelIndex_RectTransform
    {
        get { 
            return this.mlevelIndex_RectTransform;
        }
    }

    public CanvasRenderer cclevelIndex_CanvasRenderer
    {
        get { 
            return this.mlevelIndex_CanvasRenderer;
        }
    }

    public Text cclevelIndex_Text
    {
        get { 
            return this.mlevelIndex_Text;
        }
    }

    public GameObject ccdescription
    {
        get { 
            return this.mdescription;
        }
    }

    public Transform ccdescriptionTransform
    {
        get { 
            return this.mdescriptionTransform;
        }
    }

    public RectTransform ccdescription_RectTransform
    {
        get { 
            return this.mdescription_RectTransform;
        }
    }

    public CanvasRenderer ccdescription_CanvasRenderer
    {
        get { 
            return this.mdescription_CanvasRenderer;
        }
    }

    public Text ccdescription_Text
    {
        get { 
            return this.mdescription_Text;
        }
    }

    public Shadow ccdescription_Shadow
    {
        get { 
            return this.mdescription_Shadow;
        }
    }

    public GameObject ccaiInfoBox
    {
        get { 
            return this.maiInfoBox;
        }
    }

    public Transform ccaiInfoBoxTransform
    {
        get { 
            return this.maiInfoBoxTransform;
        }
    }

    public RectTransform ccaiInfoBox_RectTransform
    {
        get { 
            return this.maiInfoBox_RectTransform;
        }
    }

    public CanvasRenderer ccaiInfoBox_CanvasRenderer
    {
        get { 
            return this.maiInfoBox_CanvasRenderer;
        }
    }

    public Image ccaiInfoBox_Image
    {
        get { 
            return this.maiInfoBox_Image;
        }
    }

    public CanvasGroup ccaiInfoBox_CanvasGroup
    {
        get { 
            return this.maiInfoBox_CanvasGroup;
        }
    }

    public GameObject ccaiName
    {
        get { 
            return this.maiName;
        }
    }

    public Transform ccaiNameTransform
    {
        get { 
            return this.maiNameTransform;
        }
    }

    public RectTransform ccaiName_RectTransform
    {
        get { 
            return this.maiName_RectTransform;
        }
    }

    public CanvasRenderer ccaiName_CanvasRenderer
    {
        get { 
            return this.maiName_CanvasRenderer;
        }
    }

    public Text ccaiName_Text
    {
        get { 
            return this.maiName_Text;
        }
    }

    public GameObject ccaiHp
    {
        get { 
            return this.maiHp;
        }
    }

    public Transform ccaiHpTransform
    {
        get { 
            return this.maiHpTransform;
        }
    }

    public RectTransform ccaiHp_RectTransform
    {
        get { 
            return this.maiHp_RectTransform;
        }
    }

    public CanvasRenderer ccaiHp_CanvasRenderer
    {
        get { 
            return this.maiHp_CanvasRenderer;
        }
    }

    public Image ccaiHp_Image
    {
        get { 
            return this.maiHp_Image;
        }
    }

    public GameObject ccaiDeathLine
    {
        get { 
            return this.maiDeathLine;
        }
    }

    public Transform ccaiDeathLineTransform
    {
        get { 
            return this.maiDeathLineTransform;
        }
    }

    public RectTransform ccaiDeathLine_RectTransform
    {
        get { 
            return this.maiDeathLine_RectTransform;
        }
    }

    public CanvasRenderer ccaiDeathLine_CanvasRenderer
    {
        get { 
            return this.maiDeathLine_CanvasRenderer;
        }
    }

    public Image ccaiDeathLine_Image
    {
        get { 
            return this.maiDeathLine_Image;
        }
    }

    public GameObject ccaiFlyNumber
    {
        get { 
            return this.maiFlyNumber;
        }
    }

    public Transform ccaiFlyNumberTransform
    {
        get { 
            return this.maiFlyNumberTransform;
        }
    }

    public RectTransform ccaiFlyNumber_RectTransform
    {
        get { 
            return this.maiFlyNumber_RectTransform;
        }
    }

    public CanvasRenderer ccaiFlyNumber_CanvasRenderer
    {
        get { 
            return this.maiFlyNumber_CanvasRenderer;
        }
    }

    public Text ccaiFlyNumber_Text
    {
        get { 
            return this.maiFlyNumber_Text;
        }
    }

    public Outline ccaiFlyNumber_Outline
    {
        get { 
            return this.maiFlyNumber_Outline;
        }
    }

    /// <summary>
    /// Loads the root prefab from Resources, instantiates it under parent, resets its local pose
    /// and applies the level type. When the prefab is active, Awake has already run on the new
    /// component by the time GetComponent returns, so SetType finds the root references cached.
    /// </summary>
    public static GameSceneLevelInfo Create(Transform parent, LevelType type){
        GameObject prefab = (GameObject) Resources.Load("Prefabs/UI/GameSceneLevelInfo");
        // worldPositionStays true keeps the prefab's world pose. For example, under a parent
        // scaled 0.5, the copy would get local scale 2 to keep its world size.
        GameObject go = Instantiate(prefab, parent, true);
        // Resets the pose chosen above so the HUD sits at the parent's origin at unit local scale,
        // whatever the parent's world transform is.
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        go.transform.localPosition = Vector3.zero;
        GameSceneLevelInfo component = go.GetComponent<GameSceneLevelInfo>();
        component.SetType(type);
        return component;
    }

    /// <summary>
    /// Caches the root object with its RectTransform, Transform and CanvasGroup. It runs once per
    /// instance, and in the Create path it runs before SetType.
    /// </summary>
    private void Awake(){
        this.mGameSceneLevelInfo = gameObject;
        this.mGameSceneLevelInfo_RectTransform = gameObject.GetComponent<RectTransform>();
        this.mGameSceneLevelInfoTransform = transform;
        this.mGameSceneLevelInfo_CanvasGroup = gameObject.GetComponent<CanvasGroup>();
    }

    /// <summary>
    /// Records the type for Update, then builds the type-specific part. Game and boss levels
    /// instantiate a sub-prefab as a child, and theme levels look up children already in the root.
    /// Any other LevelType value only sets the type.
    /// </summary>
    private void SetType(LevelType type){
        this.mLevelType = type;
        switch (type)
        {
            case LevelType.kGameLevel:
            {
                GameObject prefab = (GameObject) Resources.Load("Prefabs/UI/LevelInfo/LevelInfo");
                // worldPositionStays false: the child keeps the prefab's values as local position
                // and scale under this object.
                GameObject levelInfo = Instantiate(prefab, transform, false);
                // A fixed name replaces the default name that Instantiate gives, which ends in
                // "(Clone)", so the child can be found by name.
                levelInfo.name = "LevelInfo";
                // Index 0 makes it the first child. Unity UI draws later siblings on top, so the
                // rest of the root renders over it.
                levelInfo.transform.SetSiblingIndex(0);
                break;
            }
            case LevelType.kRaceBoss:
            {
                GameObject bossPrefab = (GameObject) Resources.Load("Prefabs/UI/LevelInfo/BossLevelInfo");
                // Placed the same way as the game-level case: prefab local values kept, a fixed
                // name and the first sibling slot.
                GameObject bossLevelInfo = Instantiate(bossPrefab, transform, false);
                bossLevelInfo.name = "BossLevelInfo";
                bossLevelInfo.transform.SetSiblingIndex(0);
                break;
            }
            case LevelType.kTheme:
                // Theme levels add no prefab; they rely on the root prefab already holding the
                // named children.
                InitThemeLevelInfo();
                break;
        }
    }

    /// <summary>
    /// Looks up the three named direct children of the root and caches their components.
    /// transform.Find returns null for a missing name, and .gameObject on null then throws
    /// NullReferenceException. The root prefab therefore needs LevelInfoBg, CurrentThemeIcon and
    /// NextThemeIcon.
    /// </summary>
    private void InitThemeLevelInfo(){
        this.mlevelInfoBg = transform.Find("LevelInfoBg").gameObject;
        this.mlevelInfoBgTransform = this.mlevelInfoBg.GetComponent<Transform>();
        this.mlevelInfoBg_RectTransform = this.mlevelInfoBg.GetComponent<RectTransform>();
        this.mlevelInfoBg_CanvasRenderer = this.mlevelInfoBg.GetComponent<CanvasRenderer>();
        this.mlevelInfoBg_Image = this.mlevelInfoBg.GetComponent<Image>();
        this.mcurrentThemeIcon = transform.Find("CurrentThemeIcon").gameObject;
        this.mcurrentThemeIconTransform = this.mcurrentThemeIcon.GetComponent<Transform>();
        this.mcurrentThemeIcon_RectTransform = this.mcurrentThemeIcon.GetComponent<RectTransform>();
        this.mcurrentThemeIcon_CanvasRenderer = this.mcurrentThemeIcon.GetComponent<CanvasRenderer>();
        this.mcurrentThemeIcon_Image = this.mcurrentThemeIcon.GetComponent<Image>();
        this.mnextThemeIcon = transform.Find("NextThemeIcon").gameObject;
        this.mnextThemeIconTransform = this.mnextThemeIcon.GetComponent<Transform>();
        this.mnextThemeIcon_RectTransform = this.mnextThemeIcon.GetComponent<RectTransform>();
        this.mnextThemeIcon_CanvasRenderer = this.mnextThemeIcon.GetComponent<CanvasRenderer>();
        this.mnextThemeIcon_Image = this.mnextThemeIcon.GetComponent<Image>();
    }

    /// <summary>
    /// Per-frame HUD refresh. It is skipped entirely while gameWorldMap is null, even for boss
    /// levels. Game levels update the progress bar and the AI box, boss levels update the boss HP
    /// bar, and theme levels do nothing here.
    /// </summary>
    private void Update(){
        if (gameWorldMap == null)
        {
            return;
        }
        if (mLevelType == LevelType.kGameLevel)
        {
            // Progress is used as a 0 to 1 fraction. The bar's x scale equals it, and the marker
            // travels 615 units centred on zero. For example, 0 gives x -307.5, 0.5 gives 0 and 1
            // gives 307.5. The marker's y and z are set to 1 each frame.
            float progress = gameWorldMap.GetMapProgress();
            mgameProgress_RectTransform.localScale = new Vector3(progress, 1f, 1f);
            minGameNode_RectTransform.localPosition = new Vector3((progress - 0.5f) * 615f, 1f, 1f);
            if (host != null)
            {
                bool aiInfoBoxShown = false;
                // The box is pinned only while ShowAttackAI's flag is set and the host and the
                // fighting AI report the same race. Because && stops at a false flag, the fightAI
                // lookup and race comparison happen only while the flag is set.
                if (mAIInfoIsShow && host.GetCurrentRace() == host.fightAI.GetComponent<MotorcycleAI>().GetCurrentRace())
                {
                    // Viewport coordinates run from 0 to 1 across the visible screen. Any x or y
                    // outside that range counts as off screen and leaves aiInfoBoxShown false.
                    Vector3 viewportPoint = mMainCamera.WorldToViewportPoint(host.fightAI.transform.position);
                    if (viewportPoint.x < 0f || viewportPoint.x > 1f || viewportPoint.y < 0f ||viewportPoint.y > 1f)
                    {
                        aiInfoBoxShown = false;
                    }
                    else
                    {
                        // Activated on every frame the rider is on screen. Its alpha is left to
                        // ShowAttackAI's fades, so it can be active yet still transparent.
                        maiInfoBox.SetActive(true);
                        // Converts the rider's screen position into a local point of this object's
                        // rect, using the canvas camera, so the box lands over the rider at any
                        // canvas scale. The cast requires this transform to be a RectTransform.
                        Vector3 screenPoint = mMainCamera.WorldToScreenPoint(host.fightAI.transform.position);
                        aiInfoBoxShown = true;
                        Vector2 result;
                        RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)transform, screenPoint, mCanvasCamera, out result);
                        maiInfoBoxTransform.localPosition = new Vector3(result.x, result.y, 0f);
                        mLastRank = host.GetRank();
                        // The fly number rises 120 units per rank above a base of 80. Rank 1 gives
                        // y 200 and rank 3 gives 440, computed in int before conversion.
                        maiFlyNumber_RectTransform.localPosition = new Vector3(0f, mLastRank * 120 + 80, 0f);
                    }
                }
                // Reached with aiInfoBoxShown false when the flag is off, the races differ or the
                // rider is off screen, so the box is hidden on every such frame. When host is null the box
                // keeps its last state.
                if (!aiInfoBoxShown)
                {
                    maiInfoBox.SetActive(false);
                    return;
                }
            }
        }
        else if (mLevelType == LevelType.kRaceBoss)
        {
            // The HP background collapses to zero width unless a boss is set and its race is above
            // 0.
            mbossHpBG_RectTransform.localScale = new Vector3(boss != null && boss.GetCurrentRace() > 0 ? 1f : 0f, 1f, 1f);
            // HP is read only when a boss is set. Otherwise the bar keeps its last scale while the
            // background above stays collapsed.
            if (boss != null)
            {
                mLastBossHP = boss.GetHp();
                // HP is divided by 1000 as a float, so 1000 HP fills the bar and 250 gives a
                // quarter width. Values above 1000 stretch it past full, and negative values flip
                // it.
                mbossHp_RectTransform.localScale = new Vector3(mLastBossHP / 1000f, 1f, 1f);
            }
        }
    }

    /// <summary>
    /// Play, Show and Hide only set bools on the levelInfoAni animator; the transitions these bools
    /// trigger are defined in its controller.
    /// </summary>
    public void Play(){
        levelInfoAni.SetBool("play", true);
    }

    /// <summary>
    /// Show sets show and clears hold, and it leaves play and hide as they were.
    /// </summary>
    public void Show(){
        levelInfoAni.SetBool("show", true);
        levelInfoAni.SetBool("hold", false);
    }

    /// <summary>
    /// Hide clears show and sets hide, and it leaves hold and play as they were.
    /// </summary>
    public void Hide(){
        levelInfoAni.SetBool("show", false);
        levelInfoAni.SetBool("hide", true);
    }

    /// <summary>
    /// Shows the info box for the given AI rider and runs a timed fade. It sets mAIInfoIsShow so
    /// Update pins the box, fills in the name and HP bars, then fades the box, name, HP and death
    /// line in from 1.5 s to 2.0 s. When the name's fade-in completes at 2.0 s, the fade-out tweens
    /// are created with a 3 s delay, so they run from 5.0 s to 5.5 s. The box's fade-out clears the
    /// flag when it completes. A null ai does nothing.
    /// </summary>
    public void ShowAttackAI(MotorcycleAI ai){
        if (ai != null)
        {
            mAIInfoIsShow = true;
            maiName_Text.text = ai.GetName();
            maiHp_RectTransform.localScale = ai.GetHpScale();
            maiDeathLine_RectTransform.localScale = ai.GetDeathHpScale();
            // When the box's fade-in completes, the bars are rescaled again to pick up HP changes
            // made during the 1.5 s delay. The lambda checks ai again because it runs later.
            maiInfoBox_Image.DOFade(1f, 0.5f).SetDelay(1.5f).onComplete += () => {
                if (ai != null)
                {
                    maiHp_RectTransform.localScale = ai.GetHpScale();
                    maiDeathLine_RectTransform.localScale = ai.GetDeathHpScale();
                }
            };
            // The name's fade-in completion schedules every fade-out, so all of their 3 s delays
            // count from the 2.0 s mark.
            maiName_Text.DOFade(1f, 0.5f).SetDelay(1.5f).onComplete += () => {
                // The fly number fades to 0 over 0.3 s from 5.0 s. DOTween fires OnStart after the
                // delay, so at 5.0 s the outline dips to 0 in 0.1 s and returns to 1 between 5.1 s
                // and 5.3 s.
                maiFlyNumber_Text.DOFade(0f, 0.3f).OnStart(delegate{
                                                                this.maiFlyNumber_Outline.DOFade(0f, 0.1f);
                                                                this.maiFlyNumber_Outline.DOFade(1f, 0.2f).SetDelay(0.1f);
                                                            }).SetDelay(3f);
                // The box's fade-out rescales the HP and death-line bars on each update. At about
                // 5.5 s its OnComplete clears mAIInfoIsShow, and on later frames with host set
                // Update hides the box.
                maiInfoBox_Image.DOFade(0f, 0.5f).OnUpdate(delegate{
                                                               if (ai != null)
                                                               {
                                                                   this.maiHp_RectTransform.localScale = ai.GetHpScale();
                                                                   this.maiDeathLine_RectTransform.localScale = ai.GetDeathHpScale();
                                                               }
                                                           }).OnComplete(delegate{
                                                                             this.mAIInfoIsShow = false;
                                                                         }).SetDelay(3f);
                // Name, HP and death line fade out on the same 5.0 s to 5.5 s schedule as the box.
                maiName_Text.DOFade(0f, 0.5f).SetDelay(3f);
                maiHp_Image.DOFade(0f, 0.5f).SetDelay(3f);
                maiDeathLine_Image.DOFade(0f, 0.5f).SetDelay(3f);
            };
            // While the HP image fades in, the bars are rescaled on each tween update, so they
            // follow the AI's HP during the fade-in.
            maiHp_Image.DOFade(1f, 0.5f).SetDelay(1.5f).onUpdate += () => {
                if (ai != null)
                {
                    this.maiHp_RectTransform.localScale = ai.GetHpScale();
                    maiDeathLine_RectTransform.localScale = ai.GetDeathHpScale();
                }
            };
            // The death line fades in without a callback; its scale is refreshed by the other
            // tweens' callbacks.
            maiDeathLine_Image.DOFade(1f, 0.5f).SetDelay(1.5f);
        }
    }
}
