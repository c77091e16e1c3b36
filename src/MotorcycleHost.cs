/*
 * Stands in for the player's motorcycle, giving the AI one fixed object to chase and collide with
 * while the player's bike model can change. Create loads the prefab, sets the motor and calls
 * Init, which adds a kinematic Rigidbody. Steer turns horizontal drags into targetX changes.
 * Collisions and triggers are turned into events for listeners: striking the player collider,
 * hitting an obstacle, or picking up a rocket.
 */
using UnityEngine;
using System;

/// <summary>
/// 摩托AI托管。因为AI免不了要撞击玩家摩托，而玩家摩托可以经常变化，所以用一个宿主。
/// </summary>
public class MotorcycleHost : Motorcycle
{
    public event Action<float> onStrikeAI;  //撞击AI事件
    public event Action onHitObstacle;      //撞击障碍物事件
    public event Action<Collider> onGetRocket;   //吃火箭筒

    /// <summary>
    /// 创建
    /// </summary>
    /// <param name="template">摩托模版</param>
    /// <param name="motorLevel">摩托等级</param>
    /// <returns>创建好的摩托组件</returns>
    public static MotorcycleHost Create(MotorcycleTemplate template, int motorLevel, GameWorldMap gameWorldMap)
    {
        GameObject go = Instantiate(Resources.Load<GameObject>(template.prefabPath));
        go.name = "Player";
        MotorcycleHost host = go.AddComponent<MotorcycleHost>();
        host.SetMotor(template, motorLevel, GameManager.GetText("player_name"));
        host.Init(gameWorldMap);
        return host;
    }

    protected override void Init(GameWorldMap map)
    {
        base.Init(map);
        // Kinematic, so the body is moved by script rather than by physics forces.
        gameObject.AddComponent<Rigidbody>().isKinematic = true;
    }

    /// <summary>
    /// 拖动转向：拖动的横向像素乘以灵敏度(GameManager.sensitivityValue)和摩托的横向灵敏度，得到目标位置的横向移动。
    /// </summary>
    public void Steer(float dragDeltaX)
    {
        // Example: a 50 pixel drag times 0.02 is 1 unit; with both sensitivities at 1, targetX
        // moves by 1.
        targetX += dragDeltaX * kDragToWorld * GameManager.sensitivityValue * attribute.mcf_horizontal_sensitivity;
    }

    private const float kDragToWorld = 0.02f;

    public override void Play()
    {
        base.Play();
        // While playing, the body ignores collisions with the map's player collider; Stop turns
        // them back on.
        Physics.IgnoreCollision(mBodyAxis.GetComponent<Collider>(), Map1Controller.mapController.playerCollider, true);
    }

    public override void Stop()
    {
        base.Stop();
        Physics.IgnoreCollision(mBodyAxis.GetComponent<Collider>(), Map1Controller.mapController.playerCollider, false);
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (Map1Controller.mapController == null)
            return;

        // Obstacles are recognised by the tag on the collider's grandparent; the null-conditional
        // calls make a collider without two parents count as no obstacle.
        if (collision.collider == Map1Controller.mapController.playerCollider)      //电瓶车会托管给AI，所以host碰到玩家，才是确实碰到电瓶车了
        {
            if (onStrikeAI != null)
            {
                //这里只需要受攻击方自己处理，因为如果是撞在旁边，是导致摔跤，而撞在正面，是导致减速或者停住、受伤
                onStrikeAI(1);
            }
        }
        else if (collision.collider.transform.parent?.parent?.CompareTag(Tags.colliders) == true)    //撞障碍物
        {
            if (onHitObstacle != null)
            {
                onHitObstacle();
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(Tags.fireworksRocket))
        {
            if (onGetRocket != null)
            {
                // Listeners get the rocket's collider, so they can act on the pickup object
                // itself.
                onGetRocket(other);
            }
            return;
        }
    }
}
