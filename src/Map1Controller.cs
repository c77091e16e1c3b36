/*
 * Runs one race from scene start to its end. Start needs a level template named after
 * GameManager.playerLevel and the selected shop motorcycle and weapon. It loads the map and
 * creates the player's bike, hooking its events. It then places the AI riders, the boss if there
 * is one, and the HUD. Only after all of that does it start the map and the boss. Events from the
 * map, the bike and gem pickups add to the score and the gem count. OnGameCompleted turns these
 * into rewards and task progress.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 比赛控制器（启动场景 Gameplay 的根）：按玩家等级选关卡，建地图、玩家摩托、AI骑手（Boss关卡建Boss）、HUD，
/// 镜头跟随玩家，开始比赛；地图报告完成时结束比赛：统计、奖励、奖励框、任务进度。
/// A drag anywhere on the race's screen steers the player.
/// </summary>
public class Map1Controller : MonoBehaviour, IDragHandler
{
    /// <summary>
    /// Set in Awake. OnDestroy clears it only while it still refers to this instance, so destroying
    /// an older controller does not erase a newer one.
    /// </summary>
    public static Map1Controller mapController;

    /// <summary>
    /// The player's own collider: the player's motorcycle body skips contacts with it while playing.
    /// </summary>
    public Collider playerCollider;
    public GameWorldMap gameWorldMap;
    public FollowCamera followCamera;
    public Transform canvas;
    public Text rankText;

    public LevelTemplate level { get; private set; }
    public MotorcycleHost host { get; private set; }
    public Boss boss { get; private set; }
    public GameSceneLevelInfo levelInfo { get; private set; }
    /// <summary>
    /// The race's score: the riders the player has knocked down.
    /// </summary>
    public int ccScore { get; private set; }
    /// <summary>
    /// Gems picked up during this race, counted by OnHostGetGem. The level's gemReward is added
    /// only at the end.
    /// </summary>
    public int gems { get; private set; }
    /// <summary>
    /// Set first in OnGameCompleted; after that, OnDrag no longer steers.
    /// </summary>
    public bool isCompleted { get; private set; }

    private AttackCooldownTips mCooldownTips;
    private float mStartTime;

    private void Awake()
    {
        mapController = this;
        // The gem event is static, so it outlives this object. OnDestroy removes the handler, so a
        // destroyed controller is not called again.
        MapElementGem.onHostGetted += OnHostGetGem;
    }

    private void OnDestroy()
    {
        MapElementGem.onHostGetted -= OnHostGetGem;
        if (mapController == this)
            mapController = null;
    }

    private void Start()
    {
        // The template name is "level" plus the player's level; for example, playerLevel 3 gives
        // "level3". A missing template gives null, as the check at the end of the race relies on,
        // and the next line then throws.
        level = LevelTemplate.Tem("level" + GameManager.playerLevel);
        gameWorldMap.Serialize(level.resPath, true);
        ShopDataMotorcycle motorcycle = ShopDataMotorcycle.list[PlayerData.GetCustomer().selectMotorcycleIndex];
        host = MotorcycleHost.Create(motorcycle.template, motorcycle.level, gameWorldMap);
        // The weapon's level is taken from the ShopDataWeapon.list entry whose key matches the
        // configured weapon.
        host.SetWeapon(GameManager.config.Shop_Weapon, ShopDataWeapon.list.Find(w => w.key == GameManager.config.Shop_Weapon.key).level);
        host.onAttack += OnHostAttack;
        host.onHitObstacle += OnHostHitObstacle;
        host.onGetRocket += OnHostGetRocket;
        // With worldPositionStays false, the collider keeps its local offset and moves with the
        // player's bike from here on.
        playerCollider.transform.SetParent(host.transform, false);
        followCamera.Target = host.transform;
        followCamera.gameObject.SetActive(true);
        gameWorldMap.InitPlayers(level.aiList);
        gameWorldMap.onAIBeAttacked += OnAIBeAttacked;
        gameWorldMap.onGameCompleted += OnGameCompleted;
        // The boss is created only for kRaceBoss levels. Otherwise boss stays null, and every
        // later use checks for that.
        if (level.type == LevelType.kRaceBoss)
        {
            boss = Boss.Create(level.boss);
        }

        // The HUD gets the map, the host and the (possibly null) boss before Show and Play.
        levelInfo = GameSceneLevelInfo.Create(canvas, level.type);
        levelInfo.gameWorldMap = gameWorldMap;
        levelInfo.host = host;
        levelInfo.boss = boss;
        levelInfo.Show();
        levelInfo.Play();
        GameSceneBloodGroove.Create(canvas, host);
        mCooldownTips = AttackCooldownTips.Create();
        // The drag hint is shown at the start. It is hidden by the first drag and again when the
        // race ends.
        Instantiate(Resources.Load<GameObject>("UIPrefabs/DragToControlPanel"), canvas).name = "DragToControlPanel";
        DragToControlPanel.Show();

        CurvedMapController.Append(followCamera.gameObject, level.curvedMap, gameWorldMap.mapLength);

        // The race's duration, reported at the end, is measured from this time.
        mStartTime = Time.time;
        gameWorldMap.Play();
        if (boss != null)
        {
            boss.target = host.transform;
            boss.Play();
        }
    }

    private void Update()
    {
        if (host == null)
            return;
        // Runs each frame once host exists. GameManager.GetRank turns the host's rank into the
        // text shown.
        rankText.text = GameManager.GetRank(host.GetRank());
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (isCompleted)
            return;
        DragToControlPanel.Hide();
        // Only the horizontal part of the drag's delta steers; vertical movement is ignored.
        host.Steer(eventData.delta.x);
    }

    private void OnHostGetGem()
    {
        gems++;
    }

    private void OnHostAttack(Motorcycle target)
    {
        mCooldownTips.Show(host.weaponAttribute.attackInterval, host);
        // The as cast gives null when the attacked bike is not a MotorcycleAI.
        levelInfo.ShowAttackAI(target as MotorcycleAI);
    }

    /// <summary>
    /// 撞障碍：摔倒。
    /// </summary>
    private void OnHostHitObstacle()
    {
        host.Fall();
    }

    /// <summary>
    /// 吃到火箭：射向活着的Boss，没有就射向最近的骑手。
    /// </summary>
    private void OnHostGetRocket(Collider other)
    {
        Rocket rocket = other.GetComponentInParent<Rocket>();
        // A boss is the target only while GetCurrentRace() is above zero. Otherwise the rocket
        // goes to the nearest rider within the map's ActivateRange. If there is no such rider, it
        // is launched with no target.
        Transform target = boss != null && boss.GetCurrentRace() > 0 ? boss.transform : null;
        if (target == null)
        {
            Motorcycle ahead = host.FindNearestRider(gameWorldMap.ActivateRange);
            target = ahead != null ? ahead.transform : null;
        }
        rocket.Launch(host, target);
    }

    private void OnAIBeAttacked(Motorcycle sender, Motorcycle aggressor, int combo)
    {
        // Only the player's hits that leave the rider fallen score; hits between AI riders, or
        // hits that do not knock the rider down, change nothing.
        if (aggressor == host && sender.isFallen)
            ccScore++;
    }

    /// <summary>
    /// 比赛结束：统计上报，金币奖励（击倒数和名次）进奖励框，宝石（拾取加关卡奖励）直接加，任务进度，玩家升级；还活着的Boss随比赛结束。
    /// </summary>
    private void OnGameCompleted()
    {
        // Set first, so drags that arrive while the rewards show no longer steer.
        isCompleted = true;
        int rank = host.GetRank();
        int coins = GameManager.GetRewards(ccScore, rank);
        // For example, 4 gems picked up and a gemReward of 10 give 14, which is reported and added
        // in one step.
        int levelGems = gems + level.gemReward;
        GameManager.TrackEndPlay(GameManager.EndPlayType.success, Time.time - mStartTime, ccScore, 1f, rank, "", 0, "", levelGems, 1, coins);
        GameManager.AddGem(levelGems, "race");
        DragToControlPanel.Hide();
        levelInfo.Hide();
        if (boss != null)
            Destroy(boss.gameObject);
        RewardBox.Create(RewardBox.RewardType.coin, coins);
        ReportTaskProgress(rank);
        // The player moves up only when the next level's template exists. On the last level,
        // playerLevel stays, so the next race loads the same level.
        if (LevelTemplate.Tem("level" + (GameManager.playerLevel + 1)) != null)
            GameManager.playerLevel++;
    }

    /// <summary>
    /// The one point where a finished race reports to the tasks: the level, the riders knocked down
    /// (ccScore) and a win.
    /// </summary>
    private void ReportTaskProgress(int rank)
    {
        TaskManager.AddProgress(TaskType.kCompleteLevel, 1);
        TaskManager.AddProgress(TaskType.kDefeatPlayer, ccScore);
        // kWinRace counts only for first place.
        if (rank == 1)
            TaskManager.AddProgress(TaskType.kWinRace, 1);
    }
}
