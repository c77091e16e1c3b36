using DG.Tweening;
using System;
using UnityEngine;

/// <summary>
/// Base for boss enemies; each subclass overrides Init, Update, BeAttacked and Play.
/// </summary>
public class Boss : MonoBehaviour
{
    public event Action onDeath;

    public Transform target;

    public Vector3 velocity { get => mVelocity; }
    public Transform attackTarget { get; private set; }
    public BossTemplate template { get; private set; }
    public BossAttributeTemplate attribute { get; private set; }
    public int HP { get; private set; }

    public int GetHp() { return HP; }

    /// <summary>
    /// As Motorcycle.GetCurrentRace: above 0 while the boss is in the race.
    /// </summary>
    public int GetCurrentRace() { return HP > 0 ? 1 : 0; }

    private float mFollowLerp;
    private float mFollowTargetX;
    private float mNextWeaponGenerateZ;
    private Vector3 mVelocity;
    private Transform mWarheadRoot;
    private Transform mWarheadRotate;
    private Transform mWarheadObject;
    private Motorcycle mAggressor;
    private Transform mTriggerEffect;

    public static Boss Create(BossTemplate template)
    {
        GameObject go = Instantiate(Resources.Load<GameObject>(template.prefabPath));
        go.name = template.key;
        Boss boss = go.GetComponent<Boss>();
        boss.template = template;
        boss.Init();
        return boss;
    }

    protected virtual void Init()
    {
        HP = template.maxHP;
        mFollowLerp = 1f + template.mobility;
        mWarheadRoot = transform.Find("warhead");
        mWarheadRotate = mWarheadRoot.Find("rotate");
        RefreshAttribute();
    }

    #region BossAttribute

    private void OnRandomFollow()
    {
        // Higher mobility gives a smaller offset: mobility 0 gives a base of 4, mobility 3 gives
        // 1.
        var original = 4 - (int)template.mobility;
        // The int Range excludes its upper bound: base 4 picks 3 or 4, base 3 always picks 2.
        attribute.maxFollowTargetOffset = UnityEngine.Random.Range((int)Mathf.Max(1, original * 0.8f), (int)(original * 1.25f));
    }

    private void RefreshAttribute()
    {
        // Only the first attribute template is ever used; an empty collection throws here.
        BossAttributeTemplate newAttribute = template.attributeList[0];
        BossAttributeTemplate oldAttribute = attribute;
        // Returning early means OnAttributeChanged fires only on a real change.
        if (newAttribute == oldAttribute) return;
        attribute = newAttribute;
        OnAttributeChanged(newAttribute, oldAttribute);
    }

    protected virtual void OnAttributeChanged(BossAttributeTemplate newAttribute, BossAttributeTemplate oldAttribute)
    {
    }

    #endregion

    /// <summary>
    /// Rides keepDistance ahead of the target at driveHeight, easing to the target's x plus a random
    /// offset (a new one each time it gets there); drops the rocket it carries every
    /// generateRocketInterval along the road and takes up a new one.
    /// </summary>
    protected virtual void Update()
    {
        if (attackTarget == null)
            return;
        float dt = Time.deltaTime;
        Vector3 pos = transform.position;
        float followX = Mathf.Clamp(attackTarget.position.x + mFollowTargetX, -template.halfRoadWidth, template.halfRoadWidth);
        if (Mathf.Abs(followX - pos.x) < 0.1f)
        {
            OnRandomFollow();
            mFollowTargetX = UnityEngine.Random.Range(-attribute.maxFollowTargetOffset, attribute.maxFollowTargetOffset + 1);
        }
        Vector3 next = new Vector3(Mathf.Lerp(pos.x, followX, mFollowLerp * dt), template.driveHeight, attackTarget.position.z + attribute.keepDistance);
        mVelocity = (next - pos) / dt;
        transform.position = next;
        mWarheadRotate.localEulerAngles += new Vector3(0f, 180f * dt, 0f);
        if (next.z >= mNextWeaponGenerateZ)
        {
            mNextWeaponGenerateZ = next.z + attribute.generateRocketInterval;
            if (mWarheadObject != null)
                mWarheadObject.SetParent(attackTarget.parent, true);
            mWarheadObject = Instantiate(Resources.Load<GameObject>("Prefabs/MapElements/Rocket"), mWarheadRotate).transform;
        }
    }

    /// <summary>
    /// Hit by warhead (a rocket) fired by aggressor: HP down by its ATK, the trigger effect at the hit;
    /// at zero HP the boss is gone and onDeath is raised.
    /// </summary>
    public virtual void BeAttacked(Transform warhead, Motorcycle aggressor)
    {
        if (HP <= 0)
            return;
        mAggressor = aggressor;
        HP = Mathf.Max(0, HP - aggressor.weaponAttribute.ATK);
        if (mTriggerEffect == null)
            mTriggerEffect = Instantiate(Resources.Load<GameObject>(attribute.triggerEffect), transform).transform;
        mTriggerEffect.position = warhead.position;
        mTriggerEffect.GetComponent<ParticleSystem>().Play();
        if (HP == 0)
        {
            gameObject.SetActive(false);
            if (onDeath != null)
                onDeath();
        }
    }

    /// <summary>
    /// Starts riding ahead of target and attacking it.
    /// </summary>
    public virtual void Play()
    {
        attackTarget = target;
        transform.position = new Vector3(target.position.x, template.driveHeight, target.position.z + attribute.keepDistance);
        mNextWeaponGenerateZ = transform.position.z;
    }
}
