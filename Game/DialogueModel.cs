/*
 * Shows a dialogue line through one lazily created GameObject carrying an example component, and
 * reuses that object on later calls. Start builds the state machine with its global and idle
 * states, takes entity ID 1004 and registers with EntityManager. Update advances the machine each
 * frame, and HandleMessage passes telegrams to it. createDialogue ignores a null dialogueText;
 * otherwise it starts createEntity, which creates or updates the display.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
public class DialogueModel : BaseGameEntity
{
    //文字对白
    public string dialogueText;
    GameObject gameobj;
    example exa;

    /// <summary>
    /// 对白队列，用于多人对话的
    /// </summary>
    public static ArrayList textList;

    
    private StateMachine<DialogueModel> m_pStateMachine;

    void Start()
    {
        // Because the list is static, every DialogueModel's Start replaces it and discards
        // whatever an earlier instance put in it.
        textList = new ArrayList();
        m_pStateMachine = new StateMachine<DialogueModel>(this);
        SetID(1004);
        //设置全局状态强类型
        m_pStateMachine.SetGlobalStateState(Dialogue_GlobalState.Instance());
        //给与默认状态
        m_pStateMachine.SetCurrentState(Dialogue_Idle.Instance());
        //注册
        EntityManager.Instance().RegisterEntity(this);
    }
    
    /// <summary>
    /// 创建对话
    /// </summary>
    public void createDialogue()
    {
        if (dialogueText == null)
        {
            return;
        }
        // Round-trips the text through UTF-16 bytes before it is displayed.
        byte[] bytes = Encoding.Unicode.GetBytes(dialogueText);
        dialogueText = Encoding.Unicode.GetString(bytes);
        // StartCoroutine runs createEntity up to its yield at once, so the text is applied before
        // this call returns.
        StartCoroutine(createEntity());       
    }
    /// <summary>
    /// 创建模型
    /// </summary>
    /// <returns></returns>
    IEnumerator createEntity()
    {
        // Only the first call creates the object; later calls keep it and just replace its text.
        if (gameobj == null)
        {
            gameobj = new GameObject("dia_type_one");
            gameobj.AddComponent<example>();
            exa = gameobj.GetComponent<example>();
            exa.SetSpriteText(dialogueText);
        }
        else
        {
            Debug.Log("string string string []" + dialogueText);
            if (exa != null)
            {
                exa.SetSpriteText(dialogueText);
            }
        }
              
        yield return gameobj;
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
    public StateMachine<DialogueModel> GetFSM()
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
}
