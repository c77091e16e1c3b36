/*
 * A ground boss that drives ahead of its target like Boss, spins its wheels by its forward speed
 * and throws grenade combos. Play schedules the first PreAttack after attackCD. PreAttack draws
 * the combo size, and ExcuteAttack invokes itself by name until the count runs out, then schedules
 * PreAttack again. Each grenade is a Rigidbody launched on a ballistic path and reports hits
 * through parentBoss.
 */
using UnityEngine;
using DG.Tweening;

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
        base.Init();
        mBodyRoot = transform.Find("body");
        mWheelRoot = transform.Find("wheels");
        mCannon = mBodyRoot.Find("cannon");
        mFollowNode = mCannon.Find("follow");
    }

    protected override void Update()
    {
        base.Update();
        // Each wheel turns in proportion to the boss's forward speed, so faster driving spins the
        // wheels faster.
        foreach (Transform wheel in mWheelRoot)
            wheel.localEulerAngles += new Vector3(velocity.z * Time.deltaTime * 60f, 0f, 0f);
    }

    #endregion

    #region Attack

    /// <summary>
    /// A combo of attackMinComb..attackMaxComb grenades.
    /// </summary>
    private void PreAttack()
    {
        // Random.Range excludes its integer upper bound, so the +1 makes attackMaxComb possible:
        // with 2 and 4 the combo is 2, 3 or 4.
        mAttackTimes = Random.Range(attribute.attackMinComb, attribute.attackMaxComb + 1);
        ExcuteAttack();
    }

    /// <summary>
    /// Lobs one grenade from the cannon onto where the target will be after Grenade.kFlyTime; the
    /// next follows after attackCombInterval, the next combo attackCD after the last.
    /// </summary>
    private void ExcuteAttack()
    {
        // After death, this check ends the Invoke chain instead of throwing or rescheduling.
        if (HP <= 0)
            return;
        GameObject go = Instantiate(Resources.Load<GameObject>("Prefabs/Bosses/Grenade"), attackTarget.parent);
        go.transform.position = mFollowNode.position;
        Grenade grenade = go.AddComponent<Grenade>();
        grenade.parentBoss = this;
        grenade.ATK = attribute.ATK;
        // The gap to one unit above the target, divided by kFlyTime, gives the needed velocity;
        // adding the boss's z speed leads the target, which keeps pace with the boss.
        Vector3 v = (attackTarget.position + Vector3.up - mFollowNode.position) / Grenade.kFlyTime + Vector3.forward * velocity.z;
        // Lifts vertical speed by gT/2 against gravity: with 20 and 1 second, that adds 10.
        v.y += 0.5f * Grenade.kGravity * Grenade.kFlyTime;
        go.GetComponent<Rigidbody>().velocity = v;
        // With a combo of 3, grenades fly at 0, one interval and two intervals, then attackCD
        // follows.
        if (--mAttackTimes > 0)
            Invoke("ExcuteAttack", attribute.attackCombInterval);
        else
            Invoke("PreAttack", attribute.attackCD);
    }

    #endregion

    public override void Play()
    {
        base.Play();
        Invoke("PreAttack", attribute.attackCD);
    }

    #region Class Grenade

    public class Grenade : MonoBehaviour
    {
        #region Field

        public const float kFlyTime = 1f;
        public const float kGravity = 20f;

        public BossCar parentBoss;
        public int ATK;
        private bool mHitGround;
        private Rigidbody mRigidbody;

        #endregion

        #region Common

        private void Awake()
        {
            mRigidbody = GetComponent<Rigidbody>();
        }

        private void Update()
        {
            // This gravity matches the launch velocity's assumption and stops once the grenade is
            // grounded.
            if (!mHitGround)
                mRigidbody.velocity += Vector3.down * kGravity * Time.deltaTime;
        }

        #endregion

        /// <summary>
        /// The boss's target's body: hurt for ATK, the grenade is gone. The ground (once): it stops
        /// there, harmless, and goes after a moment.
        /// </summary>
        private void OnCollisionEnter(Collision collision)
        {
            GameObject other = collision.collider.gameObject;
            // A grounded grenade ignores all later contacts, including the target's.
            if (mHitGround)
                return;
            if (other.layer == GameWorldUtils.Layer_Motor && other.transform.parent == parentBoss.attackTarget)
            {
                other.GetComponentInParent<Motorcycle>().BeAttacked(ATK);
                Destroy(gameObject);
            }
            else if (other.layer == GameWorldUtils.Layer_Road)
            {
                mHitGround = true;
                mRigidbody.velocity = Vector3.zero;
                Destroy(gameObject, 0.5f);
            }
        }
    }

    #endregion
}
