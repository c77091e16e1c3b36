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
        return null;
    }

    protected virtual void Init()
    {
    }

    #region BossAttribute

    private void OnRandomFollow()
    {
        // Higher mobility gives a smaller offset: mobility 0 gives a base of 4, mobility 3 gives
        // 1.
        var original = 4 - (int)template.mobility;
        // The int Range excludes its upper bound: base 4 picks 3 or 4, base 3 always picks 2.
        var max = UnityEngine.Random.Range((int)Mathf.Max(1, original * 0.8f), (int)(original * 1.25f));
        attribute.maxFollowTargetOffset = max;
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

    protected virtual void Update()
    {
    }

    public virtual void BeAttacked(Transform warhead, Motorcycle aggressor)
    {
    }

    public virtual void Play()
    {
    }
}
