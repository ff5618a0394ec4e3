/*
 * Wraps a UI button in a state machine that registers under the fixed SB_ID, runs each frame and
 * receives telegrams. Start also saves the starting color channels of the button's material and
 * sets both fade speeds for the states to read. toLoading switches to the loadCityProgress scene.
 */
using UnityEngine;

// 模型ID
public enum SIMULATEBUTTON_ID
{
	SB_ID = 2015,
}

public class SimulateButton : BaseGameEntity
{
	// 对战状态机
	private StateMachine<SimulateButton> m_pStateMachine ;

	// 点击按钮
	public UIButton sBtn ;

	// 记录按钮的颜色
	[HideInInspector]
	public float _tempR ;
	[HideInInspector]
	public float _tempG ;
	[HideInInspector]
	public float _tempB ;
	[HideInInspector]
	public float _tempA ;

	// 速度变量
	[HideInInspector]
	public float speed_dark ;
	[HideInInspector]
	public float speed_light ;

	public bool IsToCity ;


	void Start()
	{
		// 创建状态机
		m_pStateMachine = new StateMachine<SimulateButton>( this ) ;
		
		SetID( ( int )SIMULATEBUTTON_ID.SB_ID ) ;

		// 设置全局设置
		m_pStateMachine.SetGlobalStateState( SimulateButton_Global.Instance() ) ;
		
		// 设置当前状态
		m_pStateMachine.SetCurrentState( SimulateButton_Idle.Instance() ) ;

		// 把自己加入管理器
		EntityManager.Instance().RegisterEntity( this ) ;

		// 记录原始颜色
		_tempR = sBtn.renderer.material.color.r ;
		// Read once in Start, after registration; later changes to the material do not update
		// these stored values.
		_tempG = sBtn.renderer.material.color.g ;
		_tempB = sBtn.renderer.material.color.b ;
		_tempA = sBtn.renderer.material.color.a ;

		// 速度初始化
		speed_dark = 0.5f ;
		// The dark and light speeds both start at 0.5 and stay public, so the states can read or
		// change them.
		speed_light = 0.5f ;
	}

	// Update is called once per frame
	void Update () 
	{
		// 调用，状态机
		m_pStateMachine.SMUpdate() ;
	}

	// 得到有限状态机
	public StateMachine<SimulateButton> GetFSM()
	{
		return m_pStateMachine ;
	}
	
	// 状态机处理虚拟方法
	public override bool HandleMessage( Telegram telegram )
	{
		// 调用状态机处理
		return m_pStateMachine.HandleMessage( telegram ) ;
	}


	public void toLoading()
	{
		Application.LoadLevel( "loadCityProgress" ) ;
	}

}
