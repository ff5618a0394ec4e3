/*
 * Third step of the equip tutorial: shows the Equip_Two hint and waits for ItemSave.ItemFinished.
 * It then glides the cursor to the first item button in the current scroll list. On arrival it
 * hooks the cursor button, so a tap moves to TaskRemind_EquipFourState. isRun and IsAim are reset
 * on Enter because the shared instance is reused.
 */
using UnityEngine;

public class TaskRemind_EquipThreeState : State<TaskRemind> {
    private static TaskRemind_EquipThreeState m_instance;
    private TaskRemind _taskRemind;
    Vector3 destPos;
    public bool isRun = false;
    public GameObject cloneTextObj;
    private bool IsAim = false;
    public TaskRemind_EquipThreeState()
    {
    }

    public static TaskRemind_EquipThreeState Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TaskRemind_EquipThreeState();
        }

        return m_instance;
    }

    public override void Enter(TaskRemind entityType)
    {
		isRun = false;
		IsAim = false;
		
        _taskRemind = entityType;
		

		cloneTextObj = entityType.InstantiateObj();
		cloneTextObj.transform.localScale = Vector3.zero;
		cloneTextObj.transform.position = new Vector3(75.20633f,55.97425f,-144.0032f);
		
		SpriteText st = cloneTextObj.GetComponentInChildren<SpriteText>();
		st.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.Equip_Two);   //穿戴文字
		
		base.Enter (entityType);
    }

    public override void Execute(TaskRemind entityType)
    {
        // While ItemFinished stays true, the target is recomputed every frame, so the cursor
        // follows the button if the list moves.
        if (ItemSave.ItemFinished )
        {
            // Both loops break on their first pass, so with i and j at 0, destPos is the first
            // button of the first list item. With itemCount 0 or no buttons, destPos keeps its
            // previous value but isRun is still set.
            for (int i = 0; i < entityType._itemSave.itemCount; i++)
            {
				UIListItemContainer uilist = (UIListItemContainer)entityType._itemSave._currentScrollList.GetItem(i);
				wupinItem item = uilist.GetComponent<wupinItem>();
				
				for(int j = 0; j < item.itemButtons.Length; j++)
				{
					destPos = new Vector3(item.itemButtons[i].transform.position.x,item.itemButtons[i].transform.position.y,entityType._Cursor.transform.position.z); 
					break;
				}
				break;
			}
			
			isRun = true;
        }
		if(isRun)
		{
			entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position,destPos,Time.deltaTime * entityType.speed);
			
			// IsAim stops the arrival actions from repeating each frame while the cursor stays
			// within 1 unit.
			if(Vector3.Distance(entityType._Cursor.transform.position,destPos) < 1f   && (!IsAim))
			{
				//开锁动画
				GameTools.DoAnimation(cloneTextObj,1f,0f);
				
				UIButton btn = entityType._Cursor.GetComponentInChildren<UIButton>();
				btn.SetValueChangedDelegate(buttonChange);
				
				taskAim ta = entityType._Cursor.GetComponent<taskAim>();
				ta.StartAnim();
				IsAim = true;
			}
		}
        base.Execute(entityType);
    }

    public override void Exit(TaskRemind entityType)
    {
		entityType.DestroyGameObject(cloneTextObj);
		
		UIButton btn = entityType._Cursor.GetComponentInChildren<UIButton>();
		// Removed here because buttonChange itself only changes state.
		btn.RemoveValueChangedDelegate(buttonChange);
		
		base.Exit (entityType);
    }

    public override bool OnMessage(TaskRemind entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
	
	public void buttonChange(IUIObject obj)
	{
		_taskRemind.GetFSM().ChangeState(TaskRemind_EquipFourState.Instance());
	}
}
