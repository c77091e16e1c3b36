using System;
using UnityEngine;

/// <summary>
/// 摩托基类：玩家摩托(MotorcycleHost)和AI摩托(MotorcycleAI)共用。
/// Rides forward at the speed its attribute row gives, steers toward targetX within the road, attacks
/// the nearest rider within its weapon's reach (attackTimes hits of ATK, then attackInterval of
/// cooldown), loses HP when attacked and falls at zero HP; a fallen rider rides on with full HP after
/// kFallDuration.
/// </summary>
public class Motorcycle : MonoBehaviour
{
    public const float kHalfRoadWidth = 5f;
    /// <summary>
    /// The attribute rows give engine rpm: 1500 rpm rides at 15 units a second.
    /// </summary>
    protected const float kRpmToSpeed = 0.01f;
    protected const float kSteerSpeed = 6f;
    protected const float kFallDuration = 2f;

    /// <summary>
    /// Raised by BeAttacked: the attacked rider, the aggressor and the hit's combo number.
    /// </summary>
    public event Action<Motorcycle, Motorcycle, int> onBeAttacked;
    /// <summary>
    /// Raised when this rider's attack starts, with the rider it attacks.
    /// </summary>
    public event Action<Motorcycle> onAttack;

    public MotorcycleTemplate template { get; protected set; }
    public MotorcycleAttributeTemplate attribute { get; protected set; }
    public WeaponAttributeTemplate weaponAttribute { get; protected set; }
    public GameWorldMap gameWorldMap { get; private set; }
    /// <summary>
    /// The rider this one fights: the last one it attacked or that attacked it.
    /// </summary>
    public Motorcycle fightAI { get; protected set; }
    public int ccCurrHp { get; private set; }
    public int maxHp { get; private set; }
    public bool isFallen { get { return mFallTime > 0f; } }
    /// <summary>
    /// The x the rider steers to; kept within the road.
    /// </summary>
    public float targetX;
    /// <summary>
    /// The speed scale the rider rides at (AI: idling, sprint).
    /// </summary>
    public float speedFactor = 1f;

    protected Transform mBodyAxis;
    protected bool mIsPlaying;
    private string mName;
    private int mRank;
    private int mLastHp;
    private float mAttackCooldown;
    private float mFallTime;
    private float mAccelerateTime;

    public void SetWeapon(WeaponTemplate weapon, int weaponLevel)
    {
        this.weaponAttribute = weapon.attributeList[Mathf.Clamp(weaponLevel, 1, weapon.attributeList.Count) - 1];
    }

    protected void SetMotor(MotorcycleTemplate template, int motorLevel, string name)
    {
        this.template = template;
        this.attribute = template.attributeList[Mathf.Clamp(motorLevel, 1, template.attributeList.Count) - 1];
        this.mName = name;
    }

    protected virtual void Init(GameWorldMap map)
    {
        gameWorldMap = map;
        mBodyAxis = transform.Find("bodyAxis");
        maxHp = attribute.maxHP;
        ccCurrHp = maxHp;
        mLastHp = maxHp;
        targetX = transform.position.x;
        transform.SetParent(map.transform, true);
        map.AddPlayer(this);
    }

    public virtual void Play()
    {
        mIsPlaying = true;
    }

    public virtual void Stop()
    {
        mIsPlaying = false;
    }

    public float GetSpeed()
    {
        float rpm = mAccelerateTime > 0f ? attribute.mcf_accelerate_max_rpm : attribute.mcf_max_rpm;
        return rpm * kRpmToSpeed * speedFactor;
    }

    protected virtual void LateUpdate()
    {
        if (!mIsPlaying)
            return;
        float dt = Time.deltaTime;
        if (mFallTime > 0f)
        {
            // 摔倒：停在原地，时间到了满血继续
            mFallTime -= dt;
            if (mFallTime <= 0f)
            {
                mFallTime = 0f;
                ccCurrHp = maxHp;
                mLastHp = maxHp;
            }
            return;
        }
        if (mAccelerateTime > 0f)
            mAccelerateTime -= dt;
        else if (mBodyAxis != null && Physics.CheckBox(mBodyAxis.position, new Vector3(0.5f, 0.5f, 0.5f), Quaternion.identity, 1 << GameWorldUtils.Layer_AccelerationRibbon))
            mAccelerateTime = attribute.mcf_accelerate_duration;

        Vector3 pos = transform.position;
        targetX = Mathf.Clamp(targetX, -kHalfRoadWidth, kHalfRoadWidth);
        pos.x = Mathf.MoveTowards(pos.x, targetX, kSteerSpeed * attribute.mcf_horizontal_sensitivity * dt);
        pos.z += GetSpeed() * dt;
        transform.position = pos;

        if (mAttackCooldown > 0f)
            mAttackCooldown -= dt;
        if (mAttackCooldown <= 0f && weaponAttribute != null)
        {
            Motorcycle target = FindNearestRider(weaponAttribute.attackDistance);
            if (target != null && WantAttack(target))
            {
                mAttackCooldown = weaponAttribute.attackInterval;
                if (onAttack != null)
                    onAttack(target);
                for (int i = 0; i < weaponAttribute.attackTimes && !target.isFallen; i++)
                    Attack(target, i + 1);
            }
        }
    }

    /// <summary>
    /// The nearest riding rider within distance, or null.
    /// </summary>
    public Motorcycle FindNearestRider(float distance)
    {
        Motorcycle nearest = null;
        float best = distance;
        foreach (Motorcycle player in gameWorldMap.players)
        {
            if (player == this || player.isFallen || !player.mIsPlaying)
                continue;
            float d = Vector3.Distance(player.transform.position, transform.position);
            if (d <= best)
            {
                best = d;
                nearest = player;
            }
        }
        return nearest;
    }

    protected virtual bool WantAttack(Motorcycle target)
    {
        return true;
    }

    /// <summary>
    /// One hit of this rider's weapon (or pickup) on target.
    /// </summary>
    public void Attack(Motorcycle target, int combo)
    {
        fightAI = target;
        target.BeAttacked(this, target.transform.position, combo);
    }

    protected virtual void BeAttacked(Motorcycle aggressor, Vector3 hitPoint, int combo)
    {
        if (isFallen)
            return;
        fightAI = aggressor;
        BeAttacked(aggressor.weaponAttribute.ATK);
        if (onBeAttacked != null)
            onBeAttacked(this, aggressor, combo);
    }

    /// <summary>
    /// A hit of atk (a rider's weapon, a boss's grenade or shot): HP down by atk, falling at zero.
    /// </summary>
    public void BeAttacked(int atk)
    {
        if (isFallen)
            return;
        mLastHp = ccCurrHp;
        ccCurrHp = Mathf.Max(0, ccCurrHp - atk);
        if (ccCurrHp == 0)
            mFallTime = kFallDuration;
    }

    /// <summary>
    /// Falls at once (an obstacle): HP to zero, up again after kFallDuration.
    /// </summary>
    public void Fall()
    {
        mLastHp = ccCurrHp;
        ccCurrHp = 0;
        mFallTime = kFallDuration;
    }

    /// <summary>
    /// Set by GameWorldMap.SortPlayerRank; OnRankChanged runs when the rank changes.
    /// </summary>
    public void SetRank(int rank)
    {
        if (rank == mRank)
            return;
        mRank = rank;
        OnRankChanged();
    }

    protected virtual void OnRankChanged()
    {
    }

    public virtual void ShowEmoji(bool happy)
    {
    }

    public virtual void MarkRevenged()
    {
    }

    public virtual void UnmarkRevenged()
    {
    }

    /// <summary>
    /// 1 while the rider is in the race (riding), 0 before the start, after the end and while fallen.
    /// </summary>
    public int GetCurrentRace()
    {
        return mIsPlaying && !isFallen ? 1 : 0;
    }

    public int GetRank()
    {
        return mRank;
    }

    public string GetName()
    {
        return mName;
    }

    public Vector3 GetHpScale()
    {
        return new Vector3((float)ccCurrHp / maxHp, 1f, 1f);
    }

    /// <summary>
    /// The HP before the last hit: the bar behind the HP bar that shows what the hit took away.
    /// </summary>
    public Vector3 GetDeathHpScale()
    {
        return new Vector3((float)mLastHp / maxHp, 1f, 1f);
    }
}

/// <summary>
/// MotorcycleAI imports Config; the templates it reads (AITemplate...) are global here.
/// </summary>
namespace Config
{
}
