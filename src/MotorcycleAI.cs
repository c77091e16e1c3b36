/*
 * Drives a non-player motorcycle with a three-state machine instead of input. Create builds the
 * bike from its template, InitAI copies the tuning values and registers the running, turning and
 * aligning states, and Init then starts in running. Each LateUpdate ticks the machine, which
 * writes targetX and speedFactor for the base Motorcycle to act on. Box casts ahead and to the
 * side steer it around obstacles. Hits taken are counted, and after enough of them the bike
 * switches to pursuing its aggressor until it strikes back.
 */
using UnityEngine;
using Config;
using ALVOFEN;
using DG.Tweening;

/// <summary>
/// AI摩托。特点：不会由Input控制，而是托管给AI（有限状态机）。可以被玩家撞击。
/// 非坐骑。
/// </summary>
public class MotorcycleAI : Motorcycle
{
    public AITemplate aiTemplate { get; private set; }
    public MotorcycleHost host;

    /// <summary>
    /// Forward casts only look for obstacles; sideways casts also look for other motorcycles, so a
    /// turn never cuts into a neighbour.
    /// </summary>
    private int mBoxCastForwardLayerMask;
    private int mBoxCastHorizontalLayerMask;
    private Vector3 mBoxCastSize = new Vector3(1.5f, 0.4f, 0.1f);

    private bool mCanBeatback = true;

    //跟随状态
    private int mBeAttackTimes = 0;                        //玩家累积击打次数
    /// <summary>
    /// Z limit for following the target sideways once the bike has passed it; it starts at 0, so
    /// that branch does nothing until a sprint has set it.
    /// </summary>
    private float mMaxPursuitPos = 0;                        //摩托跟随中允许向上冲刺的位置
    private float mBoxCastDistance = 5;
    private float mPursuitDistance = 80;                     //AI会跟随玩家的距离
    private float mPursuitWidth = 10;                         //跟随范围宽度
    private float mSpeedScale = 1;                         //摩托速度调整比例
    private float mIdlingScale = 0.2f;                       //摩托速度调整比例
    private float mSprintScale = 3;                         //摩托速度调整比例
    private float mWaitingDistance = 50f;                     //AI等待距离：AI会等玩家，在mWaitingDistance距离之外就是放弃追击了
    private MeshRenderer mRankMeshRender;
    private Material mRankMaterial;
    private Transform mEmojiTransform;
    private Material mEmojiMaterial;
    private Transform mRevengeObject;

    private SkinnedMeshRenderer mBodyMeshRenderer;
    private LiteFSM mAIControllerFSM;
    private bool mIsTurnLeft;

    /// <summary>
    /// 创建AI
    /// </summary>
    /// <param name="template">AI模版</param>
    /// <returns>AI摩托组件</returns>
    public static MotorcycleAI Create(GameWorldMap gameWorldMap, AITemplate template)
    {
        GameObject go = Instantiate(Resources.Load<GameObject>(template.motor.prefabPath));
        go.name = template.key;
        MotorcycleAI ai = go.AddComponent<MotorcycleAI>();
        // InitAI must run before Init, because Init switches the machine created in InitAI into
        // its first state.
        ai.InitAI(template);
        ai.Init(gameWorldMap);
        return ai;
    }

    /// <summary>
    /// 初始化，每出生一个摩托，必须调用一次。
    /// 因为模型的骨骼和衣服会和原来的丢失，所以原来没有被销毁的摩托（曾经是玩家或AI）必须重新初始化。
    /// </summary>
    private void InitAI(AITemplate ai)
    {
        aiTemplate = ai;
        SetMotor(ai.motor, ai.motorLevel, ai.name.text);
        SetWeapon(ai.weapon, ai.weaponLevel);
        mPursuitDistance = ai.pursuitDistance;
        mPursuitWidth = ai.pursuitWidth;
        mSpeedScale = ai.speedScale;
        mIdlingScale = ai.idlingScale;
        mSprintScale = ai.sprintScale;
        mWaitingDistance = ai.waitingDistance;
        mBoxCastDistance = ai.radarCastDistance;
        mBeAttackTimes = 0;
        mCanBeatback = true;
        mBoxCastForwardLayerMask = 1 << GameWorldUtils.Layer_Obstacle;
        mBoxCastHorizontalLayerMask = (1 << GameWorldUtils.Layer_Obstacle) | (1 << GameWorldUtils.Layer_Motor);

        mRankMeshRender = transform.Find("rank").GetComponent<MeshRenderer>();
        // Reading .material gives this renderer its own material instance, so setting _Rank
        // affects only this bike.
        mRankMaterial = mRankMeshRender.material;
        mEmojiTransform = transform.Find("emoji");
        mEmojiMaterial = mEmojiTransform.GetComponent<MeshRenderer>().material;
        mEmojiTransform.gameObject.SetActive(false);
        mRevengeObject = transform.Find("revenge");
        mRevengeObject.gameObject.SetActive(false);

        mAIControllerFSM = new LiteFSM();
        mAIControllerFSM.AddState("running", OnRunningUpdate);
        mAIControllerFSM.AddState("turning", OnTurningUpdate);
        mAIControllerFSM.AddState("aligning", OnAligningUpdate);
    }

    protected override void Init(GameWorldMap map)
    {
        base.Init(map);
        mAIControllerFSM.ChangeState("running");
    }

    /// <summary>
    /// The state the AI's state machine is in (running, turning or aligning).
    /// </summary>
    public string aiState { get { return mAIControllerFSM.CurrentState.Name; } }

    protected override void LateUpdate()
    {
        // The machine only runs while playing and not fallen. It runs before base.LateUpdate so
        // the targets it sets are in place for the base update.
        if (mIsPlaying && !isFallen)
            mAIControllerFSM.Update(Time.deltaTime);
        base.LateUpdate();
    }

    /// <summary>
    /// Attacks the rider in reach with attackPossibility percent; always strikes back at the one it
    /// takes revenge on.
    /// </summary>
    protected override bool WantAttack(Motorcycle target)
    {
        // In revenge mode, meeting the aggressor always attacks and ends revenge: the hit counter
        // resets, the mark is hidden and a happy emoji shows.
        if (!mCanBeatback && target == fightAI)
        {
            mCanBeatback = true;
            mBeAttackTimes = 0;
            UnmarkRevenged();
            ShowEmoji(true);
            return true;
        }
        // Random.Range with ints gives 0 to 99, so attackPossibility 30 attacks about 30% of the
        // time; 0 never attacks and 100 always does.
        return Random.Range(0, 100) < aiTemplate.attackPossibility;
    }

    protected override void OnRankChanged()
    {
        mRankMaterial.SetFloat("_Rank", GetRank());
    }

    protected override void BeAttacked(Motorcycle aggressor, Vector3 hitPoint, int combo)
    {
        base.BeAttacked(aggressor, hitPoint, combo);
        ShowEmoji(false);
        // The counter keeps rising during revenge but only matters while mCanBeatback is true.
        // With hurtToBeatBack 3, the third hit starts revenge.
        mBeAttackTimes++;
        // 被打够hurtToBeatBack次就反击：追上攻击者
        if (mCanBeatback && mBeAttackTimes >= aiTemplate.hurtToBeatBack)
        {
            mCanBeatback = false;
            MarkRevenged();
        }
    }

    /// <summary>
    /// BoxCast
    /// </summary>
    /// <param name="direction">方向</param>
    /// <param name="hitInfo">命中信息</param>
    /// <param name="layerMask">层mask</param>
    /// <returns>是否命中</returns>
    private bool BoxCast(Vector3 direction, out RaycastHit hitInfo, int layerMask)
    {
        // Starts clear of its own body: a cast reports no collider it starts in.
        Vector3 center = transform.position + Vector3.up * 0.8f + direction * 1.5f;
        // The box is axis-aligned in world space (identity rotation) with half extents 0.75 x 0.2
        // x 0.05, and sweeps mBoxCastDistance along the world direction given.
        return Physics.BoxCast(center, mBoxCastSize * 0.5f, direction, out hitInfo, Quaternion.identity, mBoxCastDistance, layerMask);
    }

    /// <summary>
    /// 跑：在追击距离内跟着玩家（落后就冲刺，领先太多就怠速等待），前方有障碍就转向。
    /// </summary>
    private void OnRunningUpdate(LiteFSMState state)
    {
        RaycastHit hitInfo;
        if (BoxCast(Vector3.forward, out hitInfo, mBoxCastForwardLayerMask))
        {
            // An obstacle whose centre lies right of the bike makes it turn left, and the reverse.
            mIsTurnLeft = hitInfo.collider.bounds.center.x > transform.position.x;
            state.Performer.ChangeState("turning");
            return;
        }
        // The revenge target is preferred when one is set; otherwise the host is followed, and
        // with neither the bike runs at its plain speed scale.
        Transform target = !mCanBeatback && fightAI != null ? fightAI.transform : host != null ? host.transform : null;
        float scale = mSpeedScale;
        if (target != null)
        {
            float dz = target.position.z - transform.position.z;
            // dz > 0 means the target is ahead. Example: target z 100, bike z 60, pursuit distance
            // 80 and width 10 gives dz 40, a sprint, mMaxPursuitPos 110, and targetX limited to
            // within 10 of the bike's own x.
            if (dz > 0f && dz < mPursuitDistance)
            {
                // 落后在追击距离内：冲刺追上，最多冲到目标前方
                mMaxPursuitPos = target.position.z + mPursuitWidth;
                scale = mSprintScale;
                targetX = Mathf.Clamp(target.position.x, transform.position.x - mPursuitWidth, transform.position.x + mPursuitWidth);
            }
            else if (-dz > mWaitingDistance)
            {
                // 领先太多：怠速等玩家
                scale = mIdlingScale;
            }
            else if (-dz < mPursuitWidth && transform.position.z < mMaxPursuitPos)
            {
                targetX = target.position.x;
            }
        }
        speedFactor = scale;
    }

    /// <summary>
    /// 转：向一边横移直到前方没有障碍，然后对齐。
    /// </summary>
    private void OnTurningUpdate(LiteFSMState state)
    {
        RaycastHit hitInfo;
        Vector3 side = mIsTurnLeft ? Vector3.left : Vector3.right;
        // A blocked side or the road edge flips the turn direction, so the bike zigzags back
        // instead of pushing into a wall.
        if (BoxCast(side, out hitInfo, mBoxCastHorizontalLayerMask) || Mathf.Abs(transform.position.x) >= kHalfRoadWidth)
            mIsTurnLeft = !mIsTurnLeft;
        // The target is pushed 2 units sideways each tick and keeps moving until the forward cast
        // comes back clear.
        targetX = transform.position.x + (mIsTurnLeft ? -1f : 1f) * 2f;
        if (!BoxCast(Vector3.forward, out hitInfo, mBoxCastForwardLayerMask))
            state.Performer.ChangeState("aligning");
    }

    /// <summary>
    /// 对齐：停止横移，稳定一会儿再继续跑。
    /// </summary>
    private void OnAligningUpdate(LiteFSMState state)
    {
        targetX = transform.position.x;
        // Holding the current x for half a second of state time lets the bike settle before
        // running casts forward again.
        if (state.TickTime >= 0.5f)
            state.Performer.ChangeState("running");
    }

    public override void Play()
    {
        base.Play();
    }

    public override void Stop()
    {
        base.Stop();
    }

    public override void ShowEmoji(bool happy)
    {
        mEmojiMaterial.SetFloat("_Happy", happy ? 1f : 0f);
        mEmojiTransform.gameObject.SetActive(true);
        // Killing earlier tweens lets a new emoji restart cleanly. It pops in over 0.2 s, then
        // shrinks after 1.5 s and deactivates.
        mEmojiTransform.DOKill();
        mEmojiTransform.localScale = Vector3.zero;
        mEmojiTransform.DOScale(1f, 0.2f);
        mEmojiTransform.DOScale(0f, 0.2f).SetDelay(1.5f).OnComplete(() => mEmojiTransform.gameObject.SetActive(false));
    }

    public override void MarkRevenged()
    {
        mRevengeObject.gameObject.SetActive(true);
    }

    public override void UnmarkRevenged()
    {
        mRevengeObject.gameObject.SetActive(false);
    }
}
