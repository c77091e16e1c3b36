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

    protected override void Init()
    {
    }

    private void OnDestroy()
    {
    }

    protected override void Update()
    {
    }

    #endregion

    #region Attack

    private void PreAttack()
    {
    }

    private void ExcuteAttack()
    {
        var audioSource = GetComponent<AudioSource>();
        Tweener tweener = null;

        // This local function shares audioSource and tweener with this call.
        void Excute()
        {
        }

        Excute();
    }

    #endregion

    public override void Play()
    {
        var bossIndex = (int)template.index;
        // Boss1 templates take a separate path from all others.
        if (template.indexType == IndexTemplateType.Boss1Template) 
        {
        }
        else
        {
        }
    }
}
