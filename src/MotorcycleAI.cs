using UnityEngine;
using Config;
using ALVOFEN;

/// <summary>
/// AI摩托。特点：不会由Input控制，而是托管给AI（有限状态机）。可以被玩家撞击。
/// 非坐骑。
/// </summary>
public class MotorcycleAI : Motorcycle
{
    /// <summary>
    /// Only this class can assign the template; other code can only read it.
    /// </summary>
    public AITemplate aiTemplate { get; private set; }
    public MotorcycleHost host;

    private int mBoxCastForwardLayerMask;
    private int mBoxCastHorizontalLayerMask;
    private Vector3 mBoxCastSize = new Vector3(1.5f, 0.4f, 0.1f);

    private bool mCanBeatback = true;

    //跟随状态
    private int mBeAttackTimes = 0;                        //玩家累积击打次数
    private float mMaxPursuitPos = 0;                        //摩托跟随中允许向上冲刺的位置
    private float mBoxCastDistance = 5;
    private float mPursuitDistance = 80;                     //AI会跟随玩家的距离
    private float mPursuitWidth = 10;                         //跟随范围宽度
    private float mSpeedScale = 1;                         //摩托速度调整比例
    /// <summary>
    /// Idle at 0.2 and sprint at 3 sit either side of the neutral scale of 1 held in mSpeedScale.
    /// </summary>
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
        return null;
    }

    /// <summary>
    /// 初始化，每出生一个摩托，必须调用一次。
    /// 因为模型的骨骼和衣服会和原来的丢失，所以原来没有被销毁的摩托（曾经是玩家或AI）必须重新初始化。
    /// </summary>
    private void InitAI(AITemplate ai)
    {
    }

    protected override void Init(GameWorldMap map)
    {
    }

    protected override void LateUpdate()
    {
    }

    protected override void OnRankChanged()
    {
    }

    protected override void BeAttacked(Motorcycle aggressor, Vector3 hitPoint, int combo)
    {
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
        // C# requires the out value on every return path, and a default RaycastHit has a null
        // collider.
        hitInfo = new RaycastHit();
        return false;
    }

    private void OnRunningUpdate(LiteFSMState state)
    {
    }
    private void OnTurningUpdate(LiteFSMState state)
    {
    }
    private void OnAligningUpdate(LiteFSMState state)
    {
    }

    public override void Play()
    {
        // Keep the base call so the shared start-up in Motorcycle still runs.
        base.Play();
    }

    public override void Stop()
    {
        // Keep the base call so the shared stop logic in Motorcycle still runs.
        base.Stop();
    }

    public override void ShowEmoji(bool happy)
    {
    }

    public override void MarkRevenged()
    {
    }

    public override void UnmarkRevenged()
    {
    }
}
