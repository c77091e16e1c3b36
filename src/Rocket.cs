/*
 * A pickup rocket. Once launched, it moves each frame until it reaches its target, then hits the
 * boss or attacks the rider on its owner's behalf, and destroys itself.
 */
using UnityEngine;

/// <summary>
/// 烟花火箭：跳台上和Boss身后出现的拾取物（tag FireworksRocket）。玩家吃到后发射，飞向目标：
/// Boss被火箭击中(Boss.BeAttacked)，骑手被火箭打一次(combo kCombo)。
/// </summary>
public class Rocket : MonoBehaviour
{
    public float speed = 40f;
    private const int kCombo = 3;

    private Motorcycle mOwner;
    private Transform mTarget;

    /// <summary>
    /// Fired by owner at target (a Boss or a Motorcycle); a rocket with no target flies off and goes.
    /// </summary>
    public void Launch(Motorcycle owner, Transform target)
    {
        mOwner = owner;
        mTarget = target;
        // With its collider off, the launched rocket raises no further contacts.
        GetComponent<Collider>().enabled = false;
        transform.SetParent(owner.transform.parent, true);
        // It starts 1.5 units above the owner, under the owner's parent.
        transform.position = owner.transform.position + Vector3.up * 1.5f;
        if (target == null)
            Destroy(gameObject, 2f);
    }

    private void Update()
    {
        // Before Launch, mOwner is null, so a rocket waiting to be picked up stays still.
        if (mOwner == null)
            return;
        if (mTarget == null)
        {
            transform.position += Vector3.forward * speed * Time.deltaTime;
            return;
        }
        Vector3 aim = mTarget.position + Vector3.up;
        transform.position = Vector3.MoveTowards(transform.position, aim, speed * Time.deltaTime);
        // MoveTowards lands exactly on aim once the remaining distance fits in one step. For
        // example, at speed 40 and 0.02 s per frame the step is 0.8 units, so this test becomes
        // true.
        if (transform.position == aim)
        {
            Boss boss = mTarget.GetComponent<Boss>();
            if (boss != null)
                boss.BeAttacked(transform, mOwner);
            else
                mOwner.Attack(mTarget.GetComponent<Motorcycle>(), kCombo);
            // Clearing the owner stops any further hits before the object is destroyed.
            mOwner = null;
            Destroy(gameObject);
        }
    }
}
