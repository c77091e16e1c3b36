using UnityEngine;
using DG.Tweening;

/// <summary>
/// Airborne boss that fires shots with sound.
/// </summary>
public class BossCopter : Boss
{
    #region Field

    private Transform mBodyRoot;
    private Transform mCannon;
    private int mAttackTimes;
    private int mMaxAttackTimes;
    private float mShootTargetX;

    private float mLastHitTime;

    #endregion

    #region Common

    private const float kShotHalfWidth = 1f;

    protected override void Init()
    {
        base.Init();
        mBodyRoot = transform.Find("body");
        mCannon = mBodyRoot.Find("cannon");
    }

    private void OnDestroy()
    {
        mBodyRoot.DOKill();
        mCannon.DOKill();
    }

    /// <summary>
    /// Hovers ahead of the target at driveHeight (Boss.Update).
    /// </summary>
    protected override void Update()
    {
        base.Update();
    }

    #endregion

    #region Attack

    /// <summary>
    /// Aims at the target's x and picks a combo of attackMinComb..attackMaxComb shots.
    /// </summary>
    private void PreAttack()
    {
        mShootTargetX = attackTarget.position.x;
        mMaxAttackTimes = Random.Range(attribute.attackMinComb, attribute.attackMaxComb + 1);
        mAttackTimes = 0;
        ExcuteAttack();
    }

    /// <summary>
    /// A shot each attackCombInterval, with its sound: it hits the target for ATK when the target is
    /// still within kShotHalfWidth of the aimed x. The next combo comes attackCD after the last shot.
    /// </summary>
    private void ExcuteAttack()
    {
        var audioSource = GetComponent<AudioSource>();

        // This local function shares audioSource with this call.
        void Excute()
        {
            if (HP <= 0)
                return;
            if (mAttackTimes >= mMaxAttackTimes)
            {
                Invoke("PreAttack", attribute.attackCD);
                return;
            }
            mAttackTimes++;
            mCannon.DOLocalRotate(new Vector3(0f, 0f, 120f * mAttackTimes), attribute.attackCombInterval).OnComplete(() =>
            {
                audioSource.Play();
                if (Mathf.Abs(attackTarget.position.x - mShootTargetX) < kShotHalfWidth)
                    attackTarget.GetComponent<Motorcycle>().BeAttacked(attribute.ATK);
                Excute();
            });
        }

        Excute();
    }

    #endregion

    public override void Play()
    {
        base.Play();
        // Boss1 templates take a separate path from all others.
        if (template.indexType == IndexTemplateType.Boss1Template) 
        {
            // Flies in from above.
            mBodyRoot.DOLocalMoveY(template.driveHeight, 2f).From();
        }
        else
        {
            // Flies in from the side of the road.
            mBodyRoot.DOLocalMove(new Vector3(2f * template.halfRoadWidth, 0f, 0f), 2f).From();
        }
        Invoke("PreAttack", attribute.attackCD);
    }
}
