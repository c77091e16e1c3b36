using UnityEngine;
using DG.Tweening;

/// <summary>
/// Ground boss that lobs grenades.
/// </summary>
public class BossCar : Boss
{
    #region Field

    private Transform mBodyRoot;
    private Transform mWheelRoot;
    private Transform mCannon;
    private Transform mFollowNode;
    private int mAttackTimes;

    #endregion

    #region Common

    protected override void Init()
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
    }

    #endregion

    public override void Play()
    {
    }

    #region Class Grenade

    /// <summary>
    /// Projectile lobbed by the car, holding the boss that threw it and the damage it deals.
    /// </summary>
    public class Grenade : MonoBehaviour
    {
        #region Field

        public BossCar parentBoss;
        public int ATK;
        /// <summary>
        /// Set once the grenade has hit the ground.
        /// </summary>
        private bool mHitGround;

        #endregion

        #region Common

        private void Awake()
        {
        }

        private void Update()
        {
        }

        #endregion

        private void OnCollisionEnter(Collision collision)
        {
        }
    }

    #endregion
}
