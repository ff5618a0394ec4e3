/*
 * Shows the closing screen of the residence walkthrough. Enter clones the finish prefab, writes
 * the message into its SpriteText, hooks buttonDelegate on its button and plays an animation on
 * it; clicking calls removeFinish on the entity.
 */
using UnityEngine;
/// <summary>
/// 官邸介绍
/// </summary>
public class GuanDiJieShaoEnd : State<NewUserTask>{
	
	private static GuanDiJieShaoEnd m_instance;
	/// <summary>
	/// Saved in Enter so buttonDelegate can reach the entity.
	/// </summary>
	private NewUserTask _NewUserTask;
	
	private SpriteText _spriteText;
	private UIButton _button;
	
	private string textStr = "恭喜您完成本阶段的新手引导,您可以继续点击[征战]完成主线任务~您会获得更丰厚的奖励噢!";
	
	/// <summary>
	/// Creates the single instance on the first call and reuses it after.
	/// </summary>
	public static GuanDiJieShaoEnd Instance(){
		
		if(m_instance == null){
			
			m_instance = new GuanDiJieShaoEnd();
		}
		return m_instance;
	}
	
	
	public override void Enter (NewUserTask entityType)
	{
		_NewUserTask = entityType;
		
		entityType.cloneTaskFinishPrefab();
		_spriteText = entityType._TaskFinishObject.GetComponentInChildren<SpriteText>();
		_spriteText.Text = textStr;
		_button = entityType._TaskFinishObject.GetComponentInChildren<UIButton>();
		_button.SetValueChangedDelegate(buttonDelegate);
		GameTools.DoAnimation(entityType._TaskFinishObject,1,0);
		
		
		base.Enter (entityType);
	}
	
	public override void Execute (NewUserTask entityType)
	{
		base.Execute (entityType);
	}
	
	public override void Exit (NewUserTask entityType)
	{
		base.Exit (entityType);
	}
	
	public override bool  OnMessage(NewUserTask entityType,Telegram telegram)
	{
		return base.OnMessage (entityType,telegram);
	}
	
	
	public void buttonDelegate(IUIObject obj){
		//官邸介绍完成,调用完成方法
		_NewUserTask.removeFinish();
	}
}
