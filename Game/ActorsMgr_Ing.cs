/*
 * Running state of ActorsMgr that watches the sprite in tempAnim each frame. While a move flag is
 * set, it slides the sprite toward endPosition or startPosition and restores the render depth on
 * arrival. Once the clip is no longer playing, it switches the sprite to its stay clip and reports
 * to the fight factory. It then clears tempAnim and returns to ActorsMgr_Idle.
 */
using UnityEngine;

public class ActorsMgr_Ing :State<ActorsMgr>
{
    private static ActorsMgr_Ing m_instance;
    public ActorsMgr_Ing() { }
    public static ActorsMgr_Ing Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ActorsMgr_Ing();
        }
        return m_instance;
    }
    public override void Enter(ActorsMgr entityType)
    {
        base.Enter(entityType);
    }
    public override void Execute(ActorsMgr entityType)//---目前执行的动画  --实时监测动画播放状态
    {
        // Null means there is nothing to watch, for example after a report has already gone out.
        if (entityType.tempAnim == null)
        {
            return;
        }

        // For move clips, isPlaying turns false only after the StopAll on arrival, so the report
        // comes one frame after the sprite reaches its spot.
        if (!entityType.tempAnim.isPlaying)
        {
            Debug.Log("entityType.tempName : " + entityType.tempName);
            entityType.tempAnim.Play(entityType.tempName + "_stay");
            entityType.MessageToFightFactory(0.0001f);
            Debug.Log("执行了Actor向FightFactory发送信息");
            // Cleared so that later frames find nothing to watch and do not report this sprite
            // again.
            entityType.tempAnim = null;
            entityType.GetFSM().ChangeState(ActorsMgr_Idle.Instance());
        }
        else if (entityType.isMoveTarget)//移动到对方动画的特殊处理
        {
            // Moves at 1800 units per second, about 30 units in a 1/60 s frame. MoveTowards lands
            // exactly on the goal, so the equality test below can pass.
            entityType.tempAnim.transform.position = Vector3.MoveTowards(entityType.tempAnim.transform.position, entityType.endPosition, Time.deltaTime*1800);
            if (entityType.tempAnim.transform.position == entityType.endPosition)
            {
                entityType.isMoveTarget = false;
                entityType.tempAnim.StopAll();

                EasyMotion2D.SpriteRenderer a = null;
                a = entityType.tempAnim.GetComponent<EasyMotion2D.SpriteRenderer>();
                // Finishes the depth handoff: a mover that started deeper than its target takes
                // the target's depth once beside it.
                if (entityType.startDepth > entityType.endDepth)
                {
                    a.depth = entityType.endDepth;
                }
                else if (entityType.startDepth < entityType.endDepth)
                {
                }
                Debug.Log("向目标移动完成");
            }
        }
        else if (entityType.isMoveSelf)//返回原位置动画的特殊处理
        {
            entityType.tempAnim.transform.position = Vector3.MoveTowards(entityType.tempAnim.transform.position, entityType.startPosition, Time.deltaTime*1800);
            if (entityType.tempAnim.transform.position == entityType.startPosition)
            {
                entityType.isMoveSelf = false;
                // Undoes the flip made in Move_To_Self, so the sprite faces its original way
                // again.
                Vector3 temp = entityType.tempAnim.transform.localScale;
                temp.x = -temp.x;
                entityType.tempAnim.transform.localScale = temp;
                entityType.tempAnim.StopAll();

                EasyMotion2D.SpriteRenderer b = null;
                b = entityType.tempAnim.GetComponent<EasyMotion2D.SpriteRenderer>();
                // Mirror of the arrival rule: a start depth below endDepth is restored here, while
                // a higher one was already restored in Move_To_Self.
                if (entityType.startDepth > entityType.endDepth)
                {
                    
                }
                else if (entityType.startDepth < entityType.endDepth)
                {
                    b.depth = entityType.startDepth;
                }
                Debug.Log("已经回到起始位置");
            }
        }
        base.Execute(entityType);
    }
    public override void Exit(ActorsMgr entityType)
    {
        base.Exit(entityType);
    }
    public override bool OnMessage(ActorsMgr entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
} 
