/*
 * Freezes user input while the screen is locked by setting UIManager.instance.blockInput and
 * showing overlays under this object: a copy of the instanceobj prefab and, from CreateSprite, a
 * translucent full-screen SimpleSprite. Start sets ID 1003, starts the state machine in
 * SreenLock_Idle and registers it; Update and HandleMessage drive the machine. The release methods
 * clear blockInput and schedule invokeDestroyParie 0.4 s later. A create call made within that
 * window cancels the pending destroy and keeps the existing prefab copy instead of making another.
 */
using UnityEngine;

/// <summary>
/// 点击屏幕后，冻结用户点击，属于客户端自己的状态机
/// </summary>
public class ScreenLock : BaseGameEntity
{
    GameObject obj;
    /// <summary>
    /// 传入实例。因为特效遮罩panel可能是一个预设实例，只能在这只能实例化
    /// </summary>
    public GameObject instanceobj;
    [HideInInspector]
    public int lockType;

    /// <summary>
    /// 屏蔽精灵记录
    /// </summary>    
    [HideInInspector]
    public SimpleSprite ssClockSprite;

    private StateMachine<ScreenLock> m_pStateMachine;


    void Start()
    {
        //实例化状态机
        m_pStateMachine = new StateMachine<ScreenLock>(this);
        //输入实体ID
        SetID(1003);
        //设置全局状态强类型
        m_pStateMachine.SetGlobalStateState(SreenLock_GlobalState.Instance());
        //给与默认状态
        m_pStateMachine.SetCurrentState(SreenLock_Idle.Instance());
        //注册
        EntityManager.Instance().RegisterEntity(this);
    }

    void Update()
    {
        //状态机每帧执行
        m_pStateMachine.SMUpdate();
    }


    /*-------------------------------stateMachine---------------------------------------*/

    /// <summary>
    /// 获取状态机的实例，用于进入状态
    /// </summary>
    /// <returns></returns>
    public StateMachine<ScreenLock> GetFSM()
    {
        return m_pStateMachine;
    }

    /// <summary>
    /// 不管发送的时候是什么类型的数据，接受的时候必须都转型成telegram类
    /// </summary>
    /// <param name="telegram">Received Message(telegram)</param>
    /// <returns></returns>
    public override bool HandleMessage(Telegram telegram)
    {
        return m_pStateMachine.HandleMessage(telegram);
    }

    /// <summary>
    /// 没有背景的globalPanel
    /// </summary>
    public void CreateSpriteNoBg()
    {
        UIManager.instance.blockInput = true;
        if (obj != null)
        {
            CancelInvoke("invokeDestroyParie");
        }
        else
        {
            float scalePosZ = Camera.mainCamera.transform.position.z + 5f;
            // The copy sits at camera z + 1, four units nearer the camera than the sprite: with
            // the camera at z = -10, the sprite goes to -5 and the copy to -9.
            obj = (GameObject)Instantiate(instanceobj, new Vector3(0f, 0f, scalePosZ - Mathf.Abs(4f)), Quaternion.identity);
            obj.transform.parent = this.transform;
        }
    }

    /// <summary>
    /// 没有背景的globalPanel
    /// </summary>
    public void ReleaseNoBg()
    {
        if (UIManager.instance == null)
        {
            // With no UIManager instance, nothing is released and no destroy is scheduled.
            return;
        }
        if (UIManager.instance)
            UIManager.instance.blockInput = false;
        Invoke("invokeDestroyParie", 0.4f);
    }

    /// <summary>
    /// 锁住屏幕的时候创建精灵
    /// </summary>
    public void CreateSprite()
    {
        // 如果已经创建了那就不创建了....没理由创建两次的...
        if (ssClockSprite != null)
        {
            // This early return also skips setting blockInput, so a repeated call while the sprite
            // exists changes nothing.
            return;
        }

        UIManager.instance.blockInput = true;
        //计算出Z轴的值
        float scalePosZ = Camera.mainCamera.transform.position.z + 5f;

        // 找到该材质
        Material newMa = (Material)Resources.Load("SimpleSprite");

        // 创建一个透明的遮盖
        newMa.color = new Color(newMa.color.r, newMa.color.g, newMa.color.b, 0.7f);

        // 创建一个叫做Clock的简单精灵,传入SimpleSprite所需要的一些参数
        ssClockSprite = SimpleSprite.Create("Clock", new Vector3(0, 0, scalePosZ));
        // The sprite is sized to the screen in pixels, for example 1024 by 768.
        ssClockSprite.Setup((float)Screen.width, (float)Screen.height, Vector2.zero, new UnityEngine.Vector2(128, 128), newMa);
        ssClockSprite.gameObject.AddComponent(typeof(BoxCollider));
        ssClockSprite.transform.parent = this.transform;

        if (obj != null)
        {
            CancelInvoke("invokeDestroyParie");
        }
        else
        {
            obj = (GameObject)Instantiate(instanceobj, new Vector3(0f, 0f, scalePosZ - Mathf.Abs(4f)), Quaternion.identity);
            obj.transform.parent = this.transform;
        }

    }

    /// <summary>
    /// 推出屏幕的时候销毁掉
    /// </summary>
    public void ReleaseSprite()
    {
        if (UIManager.instance == null)
        {
            return;
        }
        if (UIManager.instance)
            UIManager.instance.blockInput = false;

        // Every SimpleSprite below this object is destroyed, not just ssClockSprite.
        SimpleSprite[] arraySimpleSpries = GetComponentsInChildren<SimpleSprite>();

        ClientDeBug.gDebug("释放屏幕精灵", this);

        for (int i = 0; i < arraySimpleSpries.Length; i++)
        {
            Destroy(arraySimpleSpries[i].gameObject);
        }

        Invoke("invokeDestroyParie", 0.4f);

        // Clearing the field lets the next CreateSprite build a new overlay.
        ssClockSprite = null;
    }

    /// <summary>
    /// Called by name through Invoke and CancelInvoke, so a rename must update those strings too.
    /// </summary>
    public void invokeDestroyParie()
    {
        Destroy(obj);
        obj = null;
    }
}
