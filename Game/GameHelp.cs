/*
 * Builds and runs an in-game help panel: a scroll list of fifteen topic buttons, each of which
 * expands into sub-item buttons, and a text field that shows the tip for the chosen sub-item. The
 * component registers itself with the entity manager, advances its own state machine every frame
 * and passes incoming telegrams to that machine. Pressing the navigation radio button rebuilds the
 * list through initHelp and then sends two navigation requests. A topic click toggles its
 * sub-items using the OptionHelp stored on the button. A sub-item click reads the OptionItemHelp
 * stored on it and looks up the tip text by topic number and item index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Help panel entity; the topic list, the expand/collapse logic and the tip lookup all live in this
/// class and share the fields below.
/// </summary>
public class GameHelp : BaseGameEntity
{
		/// <summary>
		/// Scroll list holding one container per topic; the position of each container in this list
		/// is what OptionHelp.ListIndex refers to when SelectOption looks the container up again.
		/// </summary>
		public UIScrollList _list;
		/// <summary>
		/// Prefab cloned by CreateContiner for each topic row; it must carry a UIListItemContainer
		/// component, or GetComponent returns null and the first MakeChild call fails.
		/// </summary>
		public GameObject ContinerObj;
		/// <summary>
		/// Prefab cloned by CreateButton for both topic and sub-item buttons; it needs a UIButton
		/// and a SpriteText somewhere beneath it for the caption.
		/// </summary>
		public GameObject ButtonObj;
		/// <summary>
		/// Text field where SelectOptionItem writes the chosen tip and which SelectOption empties
		/// on every topic click.
		/// </summary>
		public SpriteText _SpriteText;
		
		/// <summary>
		/// Number (1 to 15) of the topic clicked last, or 0 after initHelp; CreateButton copies it
		/// into each new sub-item, so SelectOption must set it before it builds that topic's
		/// sub-items.
		/// </summary>
		private int selectOptionIndex;

		
		/// <summary>
		/// Created in Start; Update, GetFSM and HandleMessage all use it, so none of them may run
		/// before Start.
		/// </summary>
		private StateMachine<GameHelp> m_pStateMachine;//状态机
	
		
		/// <summary>
		/// Tip texts for topic 1; SelectOption builds four sub-item buttons for that topic, so
		/// sub-item i (0 to 3) shows entry i.
		/// </summary>
		private string[] gamePre= new string[]{//前期
    	
	"主线任务的奖励非常丰厚,此外,主线任务会让你更加的了解霸魂.",
	"尽可能的升级更高的官邸和竞技场的等级,这样才会开启角色等级提升的条件,角色前期升级后属性增加的非常多,对于通关副本有很大的帮助.",
	"在进攻副本的提示框中,会有副本掉落装备提示.可根据掉落的装备,多刷刷有需求装备的副本.对于属性的累积有质的飞跃.",
	"随着英雄等级的提升,会的技能也会越来越多,同样的技能,等级相差一级,往往杀伤力差很多,因此,尽量保持技能等级和人物等级的同步.",
	"当角色和试炼谷都达到10级时候.会开启天赋功能.",
	"当角色等级达到13,22,31,40的时候,会开启专属技能的学习,每个等级阶段的专属技能有3种,可以学习其中一种,花费50金币,同一阶段下只能学习一个专属技能,一共可以学习4个专属技能,打造不同的英雄.可以进行更换专属技能.",
	"建筑等级是玩家综合发展程度的重要标志,要保证各种资源的产出最大化和消费的最优化,全部Max的建筑是尤为重要的.例如,Max的国库下,征税的比例要高出30级国库征税数目近2倍.这样每天产出的银币数量,不同国库等级的玩家就会差很多.",
	"很多杀伤力巨大的技能,都是需要Max的英雄等级才能学习的.因此,英雄等级是很重要的属性.",
	
		};
		/// <summary>
		/// Tip texts for topic 2; its four sub-items map one to one onto these four entries.
		/// </summary>
		private string[] gameCenter= new string[]{//中期
	
	"当角色和试炼谷都达到10级时候.会开启天赋功能.",
	"当角色等级达到13,22,31,40的时候,会开启专属技能的学习,每个等级阶段的专属技能有3种,可以学习其中一种,花费50金币,同一阶段下只能学习一个专属技能,一共可以学习4个专属技能,打造不同的英雄.可以进行更换专属技能.",
	"建筑等级是玩家综合发展程度的重要标志,要保证各种资源的产出最大化和消费的最优化,全部Max的建筑是尤为重要的.例如,Max的国库下,征税的比例要高出30级国库征税数目近2倍.这样每天产出的银币数量,不同国库等级的玩家就会差很多.",
	"很多杀伤力巨大的技能,都是需要Max的英雄等级才能学习的.因此,英雄等级是很重要的属性.",

		};
		/// <summary>
		/// Tip texts for topic 3; its two sub-items map onto these two entries.
		/// </summary>
		private string[] gameOver= new string[]{//后期
	
	"游戏后期,银币的消耗量急剧加大.副本掉落的装备属性,趋近于最大化,两件装备,属性的差距并不是很大.而唯一能够拉大这种差距的,只有一个途径-装备镶嵌.商店等级达到Max后,一件装备的一个属性槽下,可以升级最多40次.如:力量为100的武器,Max强化后,属性可能会翻倍.极大的增加了玩家主属性的能力.但是这种强化,需要耗费巨量的银币.因此玩家需要提前考虑此问题.",
	"时刻保证粮仓,祭坛魔法池资源是满额的."
		};
		/// <summary>
		/// Tip texts for topic 4; its two sub-items map onto these two entries.
		/// </summary>
		private string[] gameChiBi= new string[]{//赤壁
	
	"红岩赤壁是一个特殊城池,三个势力的玩家每隔2小时可以加入赤壁战斗.每个阵营允许参加人数上限为30人,共计90人.采用淘汰赛的方式,进行阵营间的随机分组5v5战斗.最终获得胜利的玩家阵营将会赢得赤壁战争的胜利.",
	"赤壁团战胜利的阵营,所有玩家均会开启<赤壁之战-前传>副本,副本难度较低,但是给与的装备及能量都比正常副本要多很多,是一个让玩家不忍离去的好副本!"
		};
		/// <summary>
		/// Tip texts for topic 5; its three sub-items map onto these three entries.
		/// </summary>
		private string[] gameFifht= new string[]{//战斗
	"每次战斗中,根据玩家承受的伤害,耗费相应的粮食(数值不会超过玩家生命上限)",
	"每次战斗后,系统会自动从粮仓内提取粮食,为英雄补充所耗费的生命,如果粮仓没有足够的粮食,则英雄将无法满血进行战斗,大大的降低战斗能力.",
	"英雄因为技能所消耗的魔法值,总量将会在战后扣除,祭坛将同时为玩家补满魔法值,但前提必须保证祭坛中存储足够的魔法."
		};
		/// <summary>
		/// Tip texts for topic 6; its six sub-items map onto these six entries, in the same order
		/// as their captions.
		/// </summary>
		private string[] gameEquip= new string[]{//装备
	
	"装备的品质分为5个等级,分别为白色/绿色/蓝色/紫色/橙色,稀有度依次提升,获取难度也会越来越高.",
	"装备等级越高的物品,属性越好,会极大的提升战斗能力.并且,越高的装备等级,会让角色的外观更加漂亮,让英雄更加备受瞩目.",
	"所有装备,在战斗时,会有所损耗,当耐久值下限为0时,装备将会失去效用.玩家需要通过花费银币修理,来恢复耐久度.",
	"每件装备都会有1种或多种属性插槽,用于装备的升级,物品等级(GS)越高的物品,在升级插槽时给与的越高的属性提升.插槽的升级次数与商店的等级息息相关,越高的商店等级,可以升级越多的插槽次数.",
	"装备分为7种,,依次为:头部/胸部/手部/腿部/披风/饰品/武器.装备的获取可以从以下几种途径获得:副本掉落/商店购买/荣誉商店购买/声望商店购买.",
	"装备主要应用与2个方面:1:副本战斗2:PVP战斗.副本战斗往往需要较高的续航能力,这是副本装的特点,后期战斗中的boss,如果搭配了续航能力不足的装备,英雄会筋疲力尽,施放不出技能,从而会导致副本战败.较多的强度/韧性属性,是PVP装备的特点,在快节奏的PVP战斗中,此2项属性越高,把控胜利的能力就越高.如果搭配了不合适的副本装,可能会导致既发挥不出续航的优势,又无法对敌人造成可观伤害的缺陷.",

		};
		/// <summary>
		/// Tip texts for topic 7; its three sub-items map onto these three entries.
		/// </summary>
		private string[] gamePackage= new string[]{//背包
	"初始玩家会获得8个背包位置,用于存放装备.",
	"玩家可以购买背包上限,每次4个,最多购买10次.",
	"当玩家背包上限满额时,副本掉落的装备会存放至系统背包内,系统背包内的物品有持续时间,玩家需要在持续时间为0前将物品提取到背包内,否则物品会消失.",
		};
		/// <summary>
		/// Tip texts for topic 8; its four sub-items map onto these four entries.
		/// </summary>
		private string[] gameSkill= new string[]{//技能
	
	"技能主要分为3大类:职业技能/天赋技能/专属技能.",
	"根据不同职业,在英雄等级提升到一定程度时,会学习更为强大的职业技能.职业技能的学习与玩家的等级相关.等级越高,学习的技能种类和等级就会越高.",
	"当角色等级和试炼谷等级均达到10级时候,会开启天赋功能.天赋技能的学习与玩家的等级相关.等级越高,学习的技能种类和等级就会越高.不同天赋下,学习的技能种类是不同的.",
	"当玩家等级分别达到13/22/31/40的时候,会开启专属功能,每个阶段的专属技能分为3种,玩家只能任选其一,不得学习1个以上.玩家可以根据需要,自行切换专属技能.每次更换需要花费金币.专属技能均为1次性学习至满级,不必担心专属技能的升级问题.",

		};
		/// <summary>
		/// Tip texts for topic 9; its eight sub-items map onto these eight entries, in caption
		/// order.
		/// </summary>
		private string[] gameSkllArrtibute= new string[]{//技能属性
	
	"具有可拖拽属性的技能,可以将技能拖拽到技能栏上,在战斗中使用.",
	"被动技能主要分两种,一种是增加基本属性的百分比以及在战斗中可以任意触发的技能,另一种则是需要拖拽到技能栏上才能在战斗中发挥效用的被动技能.",
	"大多数主动技能需要拖拽到技能栏中彩能施放.",
	"引导:释放技能所需要的吟唱时间",
	"冷却:释放技能后需要的停顿时间",
	"常规技能:玩家普通的技能,大多数都可以拖动到[战斗技能条中].",
	"先置技能:施放优先级最高的技能,如果不同有多个先制技能,则按敏捷排序.",
	"滞后技能:大多数治疗生命类的魔法都是滞后技能,它的施放优先级最低.",
		};
		/// <summary>
		/// Single tip for topic 10, which builds only one sub-item (index 0).
		/// </summary>
		private string[] gamePreController= new string[]{//玩家操作
	
	"<霸魂>采用横版游戏模式.操作简便,易于上手,继承了经典的SLG操作模式.在养成界面中,触摸并拖动屏幕,可移动查看整个城池.点击地图上的建筑可弹出相应功能按键.运用简单的单击触摸和按住拖拽,实现游戏的各种功能.例如在市场中按比例交换粮草.战前策略:玩家单击任意技能,拖拽至技能栏中.当玩家点击开战时,战斗会按照玩家预设好的指令自动进行."
		};
		/// <summary>
		/// Tip texts for topic 11; its four sub-items map onto these four entries.
		/// </summary>
		private string[] gameSkillLan= new string[]{//战斗技能栏
	
	"战斗技能栏位于技能界面的左上角.",
	"试炼谷的等级越高,开启的战斗技能栏个数就越多.",
	"玩家可以从技能界面的下方,点击选中某个技能,拖拽技能至技能栏中(技能属性必须是可拖拽的技能).",
	"在施放策略相同的技能前提下,英雄施放技能的先后顺序为从左至右依次施放."
		};
		/// <summary>
		/// Tip texts for topic 12; its four sub-items map onto these four entries.
		/// </summary>
		private string[] gameTalent= new string[]{//天赋
	
	"每个职业均有3个天赋,搭配不同的技能,可以应用于多种战斗:1:血高防厚的仇恨性职业,2:强大的医疗能力职业.3:强大的DPS输出职业.4:混合型辅助职业.5:多种控制技能的辅助职业.6:适合PVP战斗的针对性职业.玩家可自行摸索和搭配.",
	"花费50金币可以对天赋进行更换,并且没有更换次数的限制.天赋更换后,该天赋下学习的对应天赋技能将会保留,并暂时隐藏,待到下次重新学习该天赋后得以恢复.因此,玩家不比担心切换天赋后技能还需要重新学习的问题.",
	"当学习1个新的天赋后,天赋下的技能会展现在技能界面,玩家可以学习该天赋下的适应性技能.尤其是精通技能,每种天赋下均有不同的效应.",
	"在切换天赋之后,玩家战斗技能栏中的技能将被卸下,需要玩家重新拖拽."
		};
		/// <summary>
		/// Tip texts for topic 13; its sixteen attribute sub-items map onto these sixteen entries,
		/// so caption i and entry i must stay aligned when either list changes.
		/// </summary>
		private string[] gameAttribute= new string[]{//属性
		
	"英雄在战斗时拥有的最大生命值,战斗中,当生命值为0时,英雄会处于死亡状态.",
	"英雄在战斗时拥有的最大魔法值,战斗中,魔法值为0时,英雄将无法施放技能.",
	"提升物理技能和物理攻击的伤害值.",
	"提升法系技能和法系攻击的伤害值与法术治疗值.",
	"通过力量,和当前装备的武器计算出的常规伤害值,有上限和下限,绝大多数提升来源与武器.物理职业独有的属性.",
	"部分职业拥有的属性,数值越高,造成的法术伤害效果和治疗效果就越高.主要通过智力与武器来提升.",
	"英雄命中目标的能力,在英雄界面点击命中属性,可查看对应等级的命中百分比.",
	"英雄的所有技能产生双倍效果的属性,暴击越高,越容易产生.",
	"英雄的重要属性,决定一场战斗中不同英雄的出手次序.",
	"战斗中,每回合末期,会为英雄恢复的法力值的属性,属性越高,恢复的法力值越多,由于续航需要调用祭坛中的魔法库的魔法,因此玩家必须保证祭坛中有足够的魔法可以被续航所征用.",
	"玩家减免受到物理攻击和物理技能伤害的属性.",
	"精通属性会应用于不同的天赋当中,精通值越高,对应天赋下的精通能力就会越高,具体精通产生的效果,请参照英雄当前实际的天赋.",
	"抗性主要分为4种:地/火/水/风,对应值越高,在遭受到该系法术的攻击时会减少越多的伤害.同时会减少被击中的几率.",
	"闪避属性越高,越容易躲闪物理技能和物理攻击.",
	"在PVP战斗中,提升玩家造成的全部伤害与治疗效果.",
	"在PVP战斗中,减免玩家受到的全部伤害.数值越高,减免越大!."
		};
		/// <summary>
		/// Tip texts for topic 14; its five sub-items map onto these five entries.
		/// </summary>
		private string[] gameFightChengChi= new string[]{
		
	"玩家必须要完成选择国家的任务之后才能开启攻城战.",
	"点击/世界/选择敌对势力的一个城池/进入/选择一名玩家/进攻.",
	"攻城战会根据玩家的实力差距,给与攻城方适当的荣誉奖励,荣誉值可以在官邸兑换强大的PVP装备.",
	"当一个城池被其他玩家多次进攻后会处于保护状态.在一定时期内无法再次被进攻.",
	"进攻和被进攻的玩家均会消耗粮食和魔法."
		};
		/// <summary>
		/// Tip texts for topic 15; its five sub-items map onto these five entries.
		/// </summary>
		private string[] gameGeRenSai= new string[]{
		"根据战斗实力,会给所有玩家排名.玩家可以点击/竞技场/个人赛,进入比赛界面.",
	"每天的个人赛有参赛限制,玩家不能过多的参与,以便保证平衡.",
	"个人赛不会消耗玩家的任何资源.",
	"参赛玩家可在排名界面看到比自己靠前的5名玩家,点击玩家头像可以直接进行挑战.",
	"个人赛排名越高,给与的荣誉奖励就越多."
		};
		/// <summary>
		/// Unity calls this once before the first Update, so the state machine exists by the time
		/// Update and message handling need it.
		/// </summary>
		void Start ()
		{
				// The state machine is given this component as its owner, so its states receive
				// this GameHelp when they run.
				m_pStateMachine = new StateMachine<GameHelp> (this);
				SetID (670);//初始设置ID
						
				// The global state is set before the current state, so both are in place before
				// registration makes the entity reachable by messages.
				m_pStateMachine.SetGlobalStateState(GameHelp_Global.Instance());
				m_pStateMachine.SetCurrentState (GameHelp_Idle.Instance ());//初始设置状态机的当前状态

				// Registration comes last, after the ID is set, so the manager records the entity
				// under that ID.
				EntityManager.Instance().RegisterEntity(this);//注册
				
				
		}
		
		/// <summary>
		/// Advances the state machine once per frame; the help list itself is driven only by button
		/// callbacks, not by this update.
		/// </summary>
		void Update ()
		{
				m_pStateMachine.SMUpdate ();
		}
	
		/// <summary>
		/// Exposes the state machine so states and other code can change its state; it is null
		/// until Start has run.
		/// </summary>
		public  StateMachine<GameHelp> GetFSM ()
		{
				return this.m_pStateMachine;
		}

		/// <summary>
		/// Every telegram is handed to the state machine, and its return value tells the caller
		/// whether a state handled it.
		/// </summary>
		public override bool HandleMessage (Telegram telegram)
		{
					//判断状态转换
				return  m_pStateMachine.HandleMessage (telegram);
				
		}
		
		/// <summary>
		/// Rebuilds the topic list from scratch: fifteen rows, each a container holding one topic
		/// button numbered 1 to 15, in the same order as the cases of SelectOption.
		/// </summary>
		private void initHelp(){
			// No topic is selected after a rebuild, so any sub-item built before the next topic
			// click would be tagged 0, which SelectOptionItem matches with no case.
			selectOptionIndex=0;
			_SpriteText.Text=string.Empty;
			// Emptying the list first means the container for topic k lands at list position k-1,
			// which is the ListIndex CreateButton records for it.
			_list.ClearList(true);
			//Container
			UIListItemContainer cont1=CreateContiner();
			//Button_1
			cont1.MakeChild(CreateButton("[#ff0000]游戏前期", HELP_BUTTON_TYPE.OPTION, OPTION_FLAG_STATE.HIT_ACTIVE, 1, Vector3.zero).gameObject);
						
			// CreateButton read _list.Count before this AddItem, so the button's ListIndex equals
			// the position this container takes: 0 here, 1 for the next row, and so on up to 14.
			_list.AddItem(cont1);


			//Container2
			UIListItemContainer cont2=CreateContiner();
			//Button2
			cont2.MakeChild(CreateButton("[#ff0000]游戏中期", HELP_BUTTON_TYPE.OPTION, OPTION_FLAG_STATE.HIT_ACTIVE, 2, Vector3.zero).gameObject);

			// Each row repeats the same pattern: make the container, add the topic button with its
			// number, then append the container so the recorded index stays correct.
			_list.AddItem(cont2);
									
			//Container3
			UIListItemContainer cont3=CreateContiner();
			//Button3
			cont3.MakeChild(CreateButton("[#ff0000]游戏后期", HELP_BUTTON_TYPE.OPTION, OPTION_FLAG_STATE.HIT_ACTIVE, 3, Vector3.zero).gameObject);

			_list.AddItem(cont3);
											
			//Container4
			UIListItemContainer cont4=CreateContiner();
			//Button4
			cont4.MakeChild(CreateButton("[#ff0000]红岩赤壁", HELP_BUTTON_TYPE.OPTION, OPTION_FLAG_STATE.HIT_ACTIVE, 4, Vector3.zero).gameObject);

			_list.AddItem(cont4);												
										
			//Container5
			UIListItemContainer cont5=CreateContiner();
			//Button5
			cont5.MakeChild(CreateButton("[#ff0000]战斗", HELP_BUTTON_TYPE.OPTION, OPTION_FLAG_STATE.HIT_ACTIVE, 5, Vector3.zero).gameObject);
			
						
			_list.AddItem(cont5);
											
			//Container6
			UIListItemContainer cont6=CreateContiner();
			//Button6
			cont6.MakeChild(CreateButton("[#ff0000]物品", HELP_BUTTON_TYPE.OPTION, OPTION_FLAG_STATE.HIT_ACTIVE, 6, Vector3.zero).gameObject);

			_list.AddItem(cont6);
												
			//Container7
			UIListItemContainer cont7=CreateContiner();
			//Button7
			cont7.MakeChild(CreateButton("[#ff0000]背包", HELP_BUTTON_TYPE.OPTION, OPTION_FLAG_STATE.HIT_ACTIVE, 7, Vector3.zero).gameObject);

			_list.AddItem(cont7);
												
			//Container8
			UIListItemContainer cont8=CreateContiner();
			//Button8
			cont8.MakeChild(CreateButton("[#ff0000]技能", HELP_BUTTON_TYPE.OPTION, OPTION_FLAG_STATE.HIT_ACTIVE, 8, Vector3.zero).gameObject);

			_list.AddItem(cont8);
											
			//Container9
			UIListItemContainer cont9=CreateContiner();
			//Button9
			cont9.MakeChild(CreateButton("[#ff0000]技能的属性", HELP_BUTTON_TYPE.OPTION, OPTION_FLAG_STATE.HIT_ACTIVE, 9, Vector3.zero).gameObject);

			_list.AddItem(cont9);
											
			//Container10
			UIListItemContainer cont10=CreateContiner();
			//Button10
			cont10.MakeChild(CreateButton("[#ff0000]操作", HELP_BUTTON_TYPE.OPTION, OPTION_FLAG_STATE.HIT_ACTIVE, 10, Vector3.zero).gameObject);

			_list.AddItem(cont10);
												
			//Container11
			UIListItemContainer cont11=CreateContiner();
			//Button11
			cont11.MakeChild(CreateButton("[#ff0000]战斗技能栏", HELP_BUTTON_TYPE.OPTION, OPTION_FLAG_STATE.HIT_ACTIVE, 11, Vector3.zero).gameObject);

			_list.AddItem(cont11);
												
			//Container12
			UIListItemContainer cont12=CreateContiner();
			//Button12
			cont12.MakeChild(CreateButton("[#ff0000]天赋", HELP_BUTTON_TYPE.OPTION, OPTION_FLAG_STATE.HIT_ACTIVE, 12, Vector3.zero).gameObject);

			_list.AddItem(cont12);
											
			//Container13
			UIListItemContainer cont13=CreateContiner();
			//Button13
			cont13.MakeChild(CreateButton("[#ff0000]属性", HELP_BUTTON_TYPE.OPTION, OPTION_FLAG_STATE.HIT_ACTIVE, 13, Vector3.zero).gameObject);

			_list.AddItem(cont13);
												
			//Container14
			UIListItemContainer cont14=CreateContiner();
			//Button14
			cont14.MakeChild(CreateButton("[#ff0000]攻城战", HELP_BUTTON_TYPE.OPTION, OPTION_FLAG_STATE.HIT_ACTIVE, 14, Vector3.zero).gameObject);

			_list.AddItem(cont14);
												
			//Container15
			UIListItemContainer cont15=CreateContiner();
			//Button15
			cont15.MakeChild(CreateButton("[#ff0000]个人赛", HELP_BUTTON_TYPE.OPTION, OPTION_FLAG_STATE.HIT_ACTIVE, 15, Vector3.zero).gameObject);

			// Last row, topic 15 at list position 14; adding a topic means adding a row here, a
			// case in SelectOption, a case in SelectOptionItem and a text array.
			_list.AddItem(cont15);

			
		}
		
		/// <summary>
		/// Clones the container prefab and returns its list-item component; the clone is not yet in
		/// the list until the caller adds it.
		/// </summary>
		private UIListItemContainer CreateContiner()
		{
			GameObject obj=(GameObject)Object.Instantiate(ContinerObj);
			return obj.GetComponent<UIListItemContainer>();
		}

		/// <summary>
		/// Clones the button prefab at pos, captions it, and attaches per-button data and a click
		/// handler that depend on type; flagState is used only for topic buttons and ignored for
		/// sub-items.
		/// </summary>
		private UIButton CreateButton(string Text,HELP_BUTTON_TYPE type,OPTION_FLAG_STATE flagState,int index,Vector3 pos)
		{
				// Identity rotation keeps the clone unrotated; topic buttons pass Vector3.zero and
				// are placed by their container, while sub-items pass a position below the
				// container.
				GameObject obj = (GameObject)Object.Instantiate (ButtonObj, pos, Quaternion.identity)	;
				UIButton btn = obj.GetComponent<UIButton> ();
		
				// The GameObject name carries the full caption, color tag included, which is what
				// the debug logs in SelectOption print.
				obj.name = Text;
		
				// Writes the caption into the first SpriteText found on the button or its
				// children, so the prefab's label must be the first one in that search.
				btn.GetComponentInChildren<SpriteText> ().Text = Text;
		
				// Any type other than the two handled leaves the button with no data and no click
				// handler.
				switch (type) {
				case HELP_BUTTON_TYPE.OPTION:
						OptionHelp oh = new OptionHelp ();
						// Recorded before the caller adds this button's container, so it is the
						// position the container is about to take in the list.
						oh.ListIndex = _list.Count;
						oh.OptionIndex = index;
						oh.flagState=flagState;
						// Each topic button gets its own empty list of sub-item buttons, so every
						// topic expands and collapses independently of the others.
						oh.ItemList=new System.Collections.ArrayList();
					
						btn.Data = oh;
						// Clicks on topic buttons go to SelectOption, which reads the OptionHelp
						// set just above.
						btn.SetValueChangedDelegate (SelectOption);
						break;
				case HELP_BUTTON_TYPE.OPTION_ITEM:
						OptionItemHelp ohi=new OptionItemHelp();
						// Tags the sub-item with the topic current at creation time, so later
						// topic clicks do not change which text array it reads from.
						ohi.OptionIndex=selectOptionIndex;
						ohi.itemIndex=index;
						btn.Data=ohi;
					
						// Clearing the color makes the button's own background invisible while its
						// caption text remains.
						btn.SetColor(Color.clear);
						// Clicks on sub-items go to SelectOptionItem, which reads the
						// OptionItemHelp set just above.
						btn.SetValueChangedDelegate (SelectOptionItem);
						break;
				}
				return btn;
		}
	
		/// <summary>
		/// Toggles one topic: when it is collapsed it builds that topic's sub-item buttons inside
		/// the topic's container; when it is expanded it removes and destroys them. The list is
		/// then laid out again.
		/// </summary>
		private void SelectOption (IUIObject obj)
		{
				// Any tip shown is cleared on every topic click, whether the topic is opening or
				// closing.
				_SpriteText.Text=string.Empty;
				// The clicked object is cast to IEZDragDrop to reach its Data; topic buttons
				// always carry the OptionHelp set in CreateButton.
				OptionHelp oh = (OptionHelp)((IEZDragDrop)obj).Data;
				
				// The container is found by list position, which holds because initHelp is the
				// only code that adds rows and it empties the list first.
				UIListItemContainer cont=GetContimer(oh.ListIndex);
				// Must be set before the sub-items are built below, because CreateButton stamps
				// this value into each one.
				selectOptionIndex = oh.OptionIndex;//记录选中索引
				// Each case differs only in how many sub-items it builds and their captions; the
				// counts must not exceed the length of the matching text array, or
				// SelectOptionItem indexes past its end.
				switch (oh.OptionIndex) {
				case 1:
						switch (oh.flagState) {
						case OPTION_FLAG_STATE.HIT_ACTIVE://可以点
								Debug.LogWarning ("HIT_ACTIVE " + obj.name);
								// Builds four sub-items; sub-item i is placed i*24+12 units below
								// the container's position, so 0 sits 12 below, 1 sits 36, 2 sits
								// 60 and 3 sits 84.
								for (int i=0; i<4; i++) {
										string Text=string.Empty;
										switch (i) {
										
										case 0:
												Text="[#ff0000]完成主线任务";
												break;
										case 1:
												Text="[#ff0000]升级官邸";
												break;
										case 2:
												Text="[#ff0000]多参与副本";
												break;
										case 3:
												Text="[#ff0000]学习技能";
												break;
										}
										
										// Marking the topic as expanded makes the next click on it
										// take the collapse branch; setting it on each pass has
										// the same effect as setting it once.
										oh.flagState = OPTION_FLAG_STATE.HIT_DISABLE;
										
										// The sub-item state argument is ignored by CreateButton
										// for this type; only the caption, the index i and the
										// position matter.
										UIButton btn = CreateButton (Text, HELP_BUTTON_TYPE.OPTION_ITEM, OPTION_FLAG_STATE.HIT_ACTIVE, i, 
										                             cont.transform.position - new Vector3 (0, i * 24 + 12, 0));
										// Keeping the button in the topic's own list is what lets
										// the collapse branch find and destroy exactly these
										// sub-items later.
										oh.ItemList.Add(btn);
																                
										cont.MakeChild (btn.gameObject);
								}
								break;
						// Collapse: marks the topic as closed again, detaches and destroys each
						// stored sub-item, then empties the list so a later expand starts from
						// nothing.
						case OPTION_FLAG_STATE.HIT_DISABLE://不可点击了
								_SpriteText.Text=string.Empty;
								Debug.LogWarning ("HIT_DISABLE " + obj.name);
								oh.flagState = OPTION_FLAG_STATE.HIT_ACTIVE;
								// RemoveChild runs before Destroy so the container no longer holds
								// the button when it is destroyed.
								for(int i=0;i<oh.ItemList.Count;i++){
						    		cont.RemoveChild(((UIButton)oh.ItemList[i]).gameObject);
									Object.Destroy(((UIButton)oh.ItemList[i]).gameObject);	
								}
								// Without this the next collapse would try again to remove buttons
								// that were already destroyed.
								oh.ItemList.Clear();
								
								break;
						}
						break;
						// Same toggle for topic 2 with four sub-items whose indices 0 to 3 select
						// entries of gameCenter.
						case 2:
						switch (oh.flagState) {
						case OPTION_FLAG_STATE.HIT_ACTIVE://可以点
								Debug.LogWarning ("HIT_ACTIVE " + obj.name);
								for (int i=0; i<4; i++) {
										string Text=string.Empty;
										switch (i) {
										
										case 0:
												Text="[#ff0000]学习天赋";
												break;
										case 1:
												Text="[#ff0000]学习专属";
												break;
										case 2:
												Text="[#ff0000]升级建筑";
												break;
										case 3:
												Text="[#ff0000]将英雄等级Max";
												break;
										}
										
										oh.flagState = OPTION_FLAG_STATE.HIT_DISABLE;
										
										UIButton btn = CreateButton (Text, HELP_BUTTON_TYPE.OPTION_ITEM, OPTION_FLAG_STATE.HIT_ACTIVE, i, 
										                             cont.transform.position - new Vector3 (0, i * 24 + 12, 0));
										oh.ItemList.Add(btn);
																                
										cont.MakeChild (btn.gameObject);
								}
								break;
						case OPTION_FLAG_STATE.HIT_DISABLE://不可点击了
								_SpriteText.Text=string.Empty;
								Debug.LogWarning ("HIT_DISABLE " + obj.name);
								oh.flagState = OPTION_FLAG_STATE.HIT_ACTIVE;
								for(int i=0;i<oh.ItemList.Count;i++){
						    		cont.RemoveChild(((UIButton)oh.ItemList[i]).gameObject);
									Object.Destroy(((UIButton)oh.ItemList[i]).gameObject);	
								}
								oh.ItemList.Clear();
								
								break;
						}
						break;
						// Topic 3 builds two sub-items, at 12 and 36 units below its container.
						case 3:
						switch (oh.flagState) {
						case OPTION_FLAG_STATE.HIT_ACTIVE://可以点
								Debug.LogWarning ("HIT_ACTIVE " + obj.name);
								for (int i=0; i<2; i++) {
										string Text=string.Empty;
										switch (i) {
										
										case 0:
												Text="[#ff0000]积攒大量的银币";
												break;
										case 1:
												Text="[#ff0000]时刻保证补给";
												break;
										}
										
										oh.flagState = OPTION_FLAG_STATE.HIT_DISABLE;
										
										UIButton btn = CreateButton (Text, HELP_BUTTON_TYPE.OPTION_ITEM, OPTION_FLAG_STATE.HIT_ACTIVE, i, 
										                             cont.transform.position - new Vector3 (0, i * 24 + 12, 0));
										oh.ItemList.Add(btn);
																                
										cont.MakeChild (btn.gameObject);
								}
								break;
						case OPTION_FLAG_STATE.HIT_DISABLE://不可点击了
								_SpriteText.Text=string.Empty;
								Debug.LogWarning ("HIT_DISABLE " + obj.name);
								oh.flagState = OPTION_FLAG_STATE.HIT_ACTIVE;
								for(int i=0;i<oh.ItemList.Count;i++){
						    		cont.RemoveChild(((UIButton)oh.ItemList[i]).gameObject);
									Object.Destroy(((UIButton)oh.ItemList[i]).gameObject);	
								}
								oh.ItemList.Clear();
								
								break;
						}
						break;
						// Topic 4 builds two sub-items reading gameChiBi.
						case 4:
						switch (oh.flagState) {
						case OPTION_FLAG_STATE.HIT_ACTIVE://可以点
								Debug.LogWarning ("HIT_ACTIVE " + obj.name);
								for (int i=0; i<2; i++) {
										string Text=string.Empty;
										switch (i) {
										
										case 0:
												Text="[#ff0000]什么是红岩赤壁";
												break;
										case 1:
												Text="[#ff0000]赤壁团战胜利后的奖励";
												break;
										}
										
										oh.flagState = OPTION_FLAG_STATE.HIT_DISABLE;
										
										UIButton btn = CreateButton (Text, HELP_BUTTON_TYPE.OPTION_ITEM, OPTION_FLAG_STATE.HIT_ACTIVE, i, 
										                             cont.transform.position - new Vector3 (0, i * 24 + 12, 0));
										oh.ItemList.Add(btn);
																                
										cont.MakeChild (btn.gameObject);
								}
								break;
						case OPTION_FLAG_STATE.HIT_DISABLE://不可点击了
								_SpriteText.Text=string.Empty;
								Debug.LogWarning ("HIT_DISABLE " + obj.name);
								oh.flagState = OPTION_FLAG_STATE.HIT_ACTIVE;
								for(int i=0;i<oh.ItemList.Count;i++){
						    		cont.RemoveChild(((UIButton)oh.ItemList[i]).gameObject);
									Object.Destroy(((UIButton)oh.ItemList[i]).gameObject);	
								}
								oh.ItemList.Clear();
								
								break;
						}
						break;
						// Topic 5 builds three sub-items reading gameFifht.
						case 5:
						switch (oh.flagState) {
						case OPTION_FLAG_STATE.HIT_ACTIVE://可以点
								Debug.LogWarning ("HIT_ACTIVE " + obj.name);
								for (int i=0; i<3; i++) {
										string Text=string.Empty;
										switch (i) {
										
										case 0:
												Text="[#ff0000]战斗消耗生命";
												break;
										case 1:
												Text="[#ff0000]战后补充生命";
												break;
										case 2:
												Text="[#ff0000]消耗魔法与补充";
												break;
										}
										
										oh.flagState = OPTION_FLAG_STATE.HIT_DISABLE;
										
										UIButton btn = CreateButton (Text, HELP_BUTTON_TYPE.OPTION_ITEM, OPTION_FLAG_STATE.HIT_ACTIVE, i, 
										                             cont.transform.position - new Vector3 (0, i * 24 + 12, 0));
										oh.ItemList.Add(btn);
																                
										cont.MakeChild (btn.gameObject);
								}
								break;
						case OPTION_FLAG_STATE.HIT_DISABLE://不可点击了
								_SpriteText.Text=string.Empty;
								Debug.LogWarning ("HIT_DISABLE " + obj.name);
								oh.flagState = OPTION_FLAG_STATE.HIT_ACTIVE;
								for(int i=0;i<oh.ItemList.Count;i++){
						    		cont.RemoveChild(((UIButton)oh.ItemList[i]).gameObject);
									Object.Destroy(((UIButton)oh.ItemList[i]).gameObject);	
								}
								oh.ItemList.Clear();
								
								break;
						}
						break;
						case 6:
						switch (oh.flagState) {
						case OPTION_FLAG_STATE.HIT_ACTIVE://可以点
								Debug.LogWarning ("HIT_ACTIVE " + obj.name);
								// Topic 6 builds six sub-items; the last sits 5*24+12 = 132 units
								// below the container.
								for (int i=0; i<6; i++) {
										string Text=string.Empty;
										switch (i) {
										
										case 0:
												Text="[#ff0000]装备的品质";
												break;
										case 1:
												Text="[#ff0000]物品等级(GS)";
												break;
										case 2:
												Text="[#ff0000]装备的耐久";
												break;
										case 3:
												Text="[#ff0000]装备插槽";
												break;
										case 4:
												Text="[#ff0000]装备的种类";
												break;
										case 5:
												Text="[#ff0000]装备的应用";
												break;
										}
										
										oh.flagState = OPTION_FLAG_STATE.HIT_DISABLE;
										
										UIButton btn = CreateButton (Text, HELP_BUTTON_TYPE.OPTION_ITEM, OPTION_FLAG_STATE.HIT_ACTIVE, i, 
										                             cont.transform.position - new Vector3 (0, i * 24 + 12, 0));
										oh.ItemList.Add(btn);
																                
										cont.MakeChild (btn.gameObject);
								}
								break;
						case OPTION_FLAG_STATE.HIT_DISABLE://不可点击了
								_SpriteText.Text=string.Empty;
								Debug.LogWarning ("HIT_DISABLE " + obj.name);
								oh.flagState = OPTION_FLAG_STATE.HIT_ACTIVE;
								for(int i=0;i<oh.ItemList.Count;i++){
						    		cont.RemoveChild(((UIButton)oh.ItemList[i]).gameObject);
									Object.Destroy(((UIButton)oh.ItemList[i]).gameObject);	
								}
								oh.ItemList.Clear();
								
								break;
						}
						break;
						// Topic 7 builds three sub-items reading gamePackage.
						case 7:
						switch (oh.flagState) {
						case OPTION_FLAG_STATE.HIT_ACTIVE://可以点
								Debug.LogWarning ("HIT_ACTIVE " + obj.name);
								for (int i=0; i<3; i++) {
										string Text=string.Empty;
										switch (i) {
										
										case 0:
												Text="[#ff0000]物品背包";
												break;
										case 1:
												Text="[#ff0000]购买背包";
												break;
										case 2:
												Text="[#ff0000]系统背包";
												break;
										}
										
										oh.flagState = OPTION_FLAG_STATE.HIT_DISABLE;
										
										UIButton btn = CreateButton (Text, HELP_BUTTON_TYPE.OPTION_ITEM, OPTION_FLAG_STATE.HIT_ACTIVE, i, 
										                             cont.transform.position - new Vector3 (0, i * 24 + 12, 0));
										oh.ItemList.Add(btn);
																                
										cont.MakeChild (btn.gameObject);
								}
								break;
						case OPTION_FLAG_STATE.HIT_DISABLE://不可点击了
								_SpriteText.Text=string.Empty;
								Debug.LogWarning ("HIT_DISABLE " + obj.name);
								oh.flagState = OPTION_FLAG_STATE.HIT_ACTIVE;
								for(int i=0;i<oh.ItemList.Count;i++){
						    		cont.RemoveChild(((UIButton)oh.ItemList[i]).gameObject);
									Object.Destroy(((UIButton)oh.ItemList[i]).gameObject);	
								}
								oh.ItemList.Clear();
								
								break;
						}
						break;
						// Topic 8 builds four sub-items reading gameSkill.
						case 8:
						switch (oh.flagState) {
						case OPTION_FLAG_STATE.HIT_ACTIVE://可以点
								Debug.LogWarning ("HIT_ACTIVE " + obj.name);
								for (int i=0; i<4; i++) {
										string Text=string.Empty;
										switch (i) {
										
										case 0:
												Text="[#ff0000]技能的分类";
												break;
										case 1:
												Text="[#ff0000]职业技能";
												break;
										case 2:
												Text="[#ff0000]天赋技能";
												break;
										case 3:
												Text="[#ff0000]专属技能";
												break;
										}
										
										oh.flagState = OPTION_FLAG_STATE.HIT_DISABLE;
										
										UIButton btn = CreateButton (Text, HELP_BUTTON_TYPE.OPTION_ITEM, OPTION_FLAG_STATE.HIT_ACTIVE, i, 
										                             cont.transform.position - new Vector3 (0, i * 24 + 12, 0));
										oh.ItemList.Add(btn);
																                
										cont.MakeChild (btn.gameObject);
								}
								break;
						case OPTION_FLAG_STATE.HIT_DISABLE://不可点击了
								_SpriteText.Text=string.Empty;
								Debug.LogWarning ("HIT_DISABLE " + obj.name);
								oh.flagState = OPTION_FLAG_STATE.HIT_ACTIVE;
								for(int i=0;i<oh.ItemList.Count;i++){
						    		cont.RemoveChild(((UIButton)oh.ItemList[i]).gameObject);
									Object.Destroy(((UIButton)oh.ItemList[i]).gameObject);	
								}
								oh.ItemList.Clear();
								
								break;
						}
						break;
						case 9:
						switch (oh.flagState) {
						case OPTION_FLAG_STATE.HIT_ACTIVE://可以点
								Debug.LogWarning ("HIT_ACTIVE " + obj.name);
								// Topic 9 builds eight sub-items, the last at 7*24+12 = 180 units
								// below the container.
								for (int i=0; i<8; i++) {
										string Text=string.Empty;
										switch (i) {
										
										case 0:
												Text="[#ff0000]是否可拖拽";
												break;
										case 1:
												Text="[#ff0000]被动技";
												break;
										case 2:
												Text="[#ff0000]主动技能";
												break;
										case 3:
												Text="[#ff0000]引导";
												break;
										case 4:
												Text="[#ff0000]冷却";
												break;
										case 5:
												Text="[#ff0000]常规技能";
												break;
										case 6:
												Text="[#ff0000]先置技能";
												break;
										case 7:
												Text="[#ff0000]滞后技能";
												break;
										}
										
										oh.flagState = OPTION_FLAG_STATE.HIT_DISABLE;
										
										UIButton btn = CreateButton (Text, HELP_BUTTON_TYPE.OPTION_ITEM, OPTION_FLAG_STATE.HIT_ACTIVE, i, 
										                             cont.transform.position - new Vector3 (0, i * 24 + 12, 0));
										oh.ItemList.Add(btn);
																                
										cont.MakeChild (btn.gameObject);
								}
								break;
						case OPTION_FLAG_STATE.HIT_DISABLE://不可点击了
								_SpriteText.Text=string.Empty;
								Debug.LogWarning ("HIT_DISABLE " + obj.name);
								oh.flagState = OPTION_FLAG_STATE.HIT_ACTIVE;
								for(int i=0;i<oh.ItemList.Count;i++){
						    		cont.RemoveChild(((UIButton)oh.ItemList[i]).gameObject);
									Object.Destroy(((UIButton)oh.ItemList[i]).gameObject);	
								}
								oh.ItemList.Clear();
								
								break;
						}
						break;
						case 10:
						switch (oh.flagState) {
						case OPTION_FLAG_STATE.HIT_ACTIVE://可以点
								Debug.LogWarning ("HIT_ACTIVE " + obj.name);
								// Topic 10 builds a single sub-item, index 0, for the one entry of
								// gamePreController.
								for (int i=0; i<1; i++) {
										string Text=string.Empty;
										switch (i) {
										
										case 0:
												Text="[#ff0000]操作说明";
												break;
										}
										
										oh.flagState = OPTION_FLAG_STATE.HIT_DISABLE;
										
										UIButton btn = CreateButton (Text, HELP_BUTTON_TYPE.OPTION_ITEM, OPTION_FLAG_STATE.HIT_ACTIVE, i, 
										                             cont.transform.position - new Vector3 (0, i * 24 + 12, 0));
										oh.ItemList.Add(btn);
																                
										cont.MakeChild (btn.gameObject);
								}
								break;
						case OPTION_FLAG_STATE.HIT_DISABLE://不可点击了
								_SpriteText.Text=string.Empty;
								Debug.LogWarning ("HIT_DISABLE " + obj.name);
								oh.flagState = OPTION_FLAG_STATE.HIT_ACTIVE;
								for(int i=0;i<oh.ItemList.Count;i++){
						    		cont.RemoveChild(((UIButton)oh.ItemList[i]).gameObject);
									Object.Destroy(((UIButton)oh.ItemList[i]).gameObject);	
								}
								oh.ItemList.Clear();
								
								break;
						}
						break;
						// Topic 11 builds four sub-items reading gameSkillLan.
						case 11:
						switch (oh.flagState) {
						case OPTION_FLAG_STATE.HIT_ACTIVE://可以点
								Debug.LogWarning ("HIT_ACTIVE " + obj.name);
								for (int i=0; i<4; i++) {
										string Text=string.Empty;
										switch (i) {
										
										case 0:
												Text="[#ff0000]位置";
												break;
										case 1:
												Text="[#ff0000]开启限定";
												break;
										case 2:
												Text="[#ff0000]作用";
												break;
										case 3:
												Text="[#ff0000]技能施放顺序";
												break;
										}
										
										oh.flagState = OPTION_FLAG_STATE.HIT_DISABLE;
										
										UIButton btn = CreateButton (Text, HELP_BUTTON_TYPE.OPTION_ITEM, OPTION_FLAG_STATE.HIT_ACTIVE, i, 
										                             cont.transform.position - new Vector3 (0, i * 24 + 12, 0));
										oh.ItemList.Add(btn);
																                
										cont.MakeChild (btn.gameObject);
								}
								break;
						case OPTION_FLAG_STATE.HIT_DISABLE://不可点击了
								_SpriteText.Text=string.Empty;
								Debug.LogWarning ("HIT_DISABLE " + obj.name);
								oh.flagState = OPTION_FLAG_STATE.HIT_ACTIVE;
								for(int i=0;i<oh.ItemList.Count;i++){
						    		cont.RemoveChild(((UIButton)oh.ItemList[i]).gameObject);
									Object.Destroy(((UIButton)oh.ItemList[i]).gameObject);	
								}
								oh.ItemList.Clear();
								
								break;
						}
						break;
						// Topic 12 builds four sub-items reading gameTalent.
						case 12:
						switch (oh.flagState) {
						case OPTION_FLAG_STATE.HIT_ACTIVE://可以点
								Debug.LogWarning ("HIT_ACTIVE " + obj.name);
								for (int i=0; i<4; i++) {
										string Text=string.Empty;
										switch (i) {
										
										case 0:
												Text="[#ff0000]天赋的种类";
												break;
										case 1:
												Text="[#ff0000]天赋的更换";
												break;
										case 2:
												Text="[#ff0000]天赋技能";
												break;
										case 3:
												Text="[#ff0000]重要提示";
												break;
										}
										
										oh.flagState = OPTION_FLAG_STATE.HIT_DISABLE;
										
										UIButton btn = CreateButton (Text, HELP_BUTTON_TYPE.OPTION_ITEM, OPTION_FLAG_STATE.HIT_ACTIVE, i, 
										                             cont.transform.position - new Vector3 (0, i * 24 + 12, 0));
										oh.ItemList.Add(btn);
																                
										cont.MakeChild (btn.gameObject);
								}
								break;
						case OPTION_FLAG_STATE.HIT_DISABLE://不可点击了
								_SpriteText.Text=string.Empty;
								Debug.LogWarning ("HIT_DISABLE " + obj.name);
								oh.flagState = OPTION_FLAG_STATE.HIT_ACTIVE;
								for(int i=0;i<oh.ItemList.Count;i++){
						    		cont.RemoveChild(((UIButton)oh.ItemList[i]).gameObject);
									Object.Destroy(((UIButton)oh.ItemList[i]).gameObject);	
								}
								oh.ItemList.Clear();
								
								break;
						}
						break;
						case 13:
						switch (oh.flagState) {
						case OPTION_FLAG_STATE.HIT_ACTIVE://可以点
								Debug.LogWarning ("HIT_ACTIVE " + obj.name);
								// Topic 13 builds sixteen sub-items, the longest list; the last
								// sits 15*24+12 = 372 units below the container.
								for (int i=0; i<16; i++) {
										string Text=string.Empty;
										switch (i) {
										
										case 0:
												Text="[#ff0000]生命";
												break;
										case 1:
												Text="[#ff0000]魔法";
												break;
										case 2:
												Text="[#ff0000]力量";
												break;
										case 3:
												Text="[#ff0000]智力";
												break;
										case 4:
												Text="[#ff0000]物伤";
												break;
										case 5:
												Text="[#ff0000]法伤";
												break;
										case 6:
												Text="[#ff0000]命中";
												break;
										case 7:
												Text="[#ff0000]暴击";
												break;
										case 8:
												Text="[#ff0000]敏捷";
												break;
										case 9:
												Text="[#ff0000]续航";
												break;
										case 10:
												Text="[#ff0000]护甲";
												break;
										case 11:
												Text="[#ff0000]精通";
												break;
										case 12:
												Text="[#ff0000]抗性";
												break;
										case 13:
												Text="[#ff0000]闪避";
												break;
										case 14:
												Text="[#ff0000]强度";
												break;
										case 15:
												Text="[#ff0000]韧性";
												break;
										}
										
										oh.flagState = OPTION_FLAG_STATE.HIT_DISABLE;
										
										UIButton btn = CreateButton (Text, HELP_BUTTON_TYPE.OPTION_ITEM, OPTION_FLAG_STATE.HIT_ACTIVE, i, 
										                             cont.transform.position - new Vector3 (0, i * 24 + 12, 0));
										oh.ItemList.Add(btn);
																                
										cont.MakeChild (btn.gameObject);
								}
								break;
						case OPTION_FLAG_STATE.HIT_DISABLE://不可点击了
								_SpriteText.Text=string.Empty;
								Debug.LogWarning ("HIT_DISABLE " + obj.name);
								oh.flagState = OPTION_FLAG_STATE.HIT_ACTIVE;
								for(int i=0;i<oh.ItemList.Count;i++){
						    		cont.RemoveChild(((UIButton)oh.ItemList[i]).gameObject);
									Object.Destroy(((UIButton)oh.ItemList[i]).gameObject);	
								}
								oh.ItemList.Clear();
								
								break;
						}
						break;
						// Topic 14 builds five sub-items reading gameFightChengChi.
						case 14:
						switch (oh.flagState) {
						case OPTION_FLAG_STATE.HIT_ACTIVE://可以点
								Debug.LogWarning ("HIT_ACTIVE " + obj.name);
								for (int i=0; i<5; i++) {
										string Text=string.Empty;
										switch (i) {
										
										case 0:
												Text="[#ff0000]攻城限制";
												break;
										case 1:
												Text="[#ff0000]方法";
												break;
										case 2:
												Text="[#ff0000]奖励";
												break;
										case 3:
												Text="[#ff0000]城池保护";
												break;
										case 4:
												Text="[#ff0000]消耗";
												break;
										}
										
										oh.flagState = OPTION_FLAG_STATE.HIT_DISABLE;
										
										UIButton btn = CreateButton (Text, HELP_BUTTON_TYPE.OPTION_ITEM, OPTION_FLAG_STATE.HIT_ACTIVE, i, 
										                             cont.transform.position - new Vector3 (0, i * 24 + 12, 0));
										oh.ItemList.Add(btn);
																                
										cont.MakeChild (btn.gameObject);
								}
								break;
						case OPTION_FLAG_STATE.HIT_DISABLE://不可点击了
								_SpriteText.Text=string.Empty;
								Debug.LogWarning ("HIT_DISABLE " + obj.name);
								oh.flagState = OPTION_FLAG_STATE.HIT_ACTIVE;
								for(int i=0;i<oh.ItemList.Count;i++){
						    		cont.RemoveChild(((UIButton)oh.ItemList[i]).gameObject);
									Object.Destroy(((UIButton)oh.ItemList[i]).gameObject);	
								}
								oh.ItemList.Clear();
								
								break;
						}
						break;
						// Topic 15 builds five sub-items reading gameGeRenSai.
						case 15:
						switch (oh.flagState) {
						case OPTION_FLAG_STATE.HIT_ACTIVE://可以点
								Debug.LogWarning ("HIT_ACTIVE " + obj.name);
								for (int i=0; i<5; i++) {
										string Text=string.Empty;
										switch (i) {
										
										case 0:
												Text="[#ff0000]比赛方式";
												break;
										case 1:
												Text="[#ff0000]次数限制";
												break;
										case 2:
												Text="[#ff0000]消耗";
												break;
										case 3:
												Text="[#ff0000]排名";
												break;
										case 4:
												Text="[#ff0000]奖励";
												break;
										}
										
										oh.flagState = OPTION_FLAG_STATE.HIT_DISABLE;
										
										UIButton btn = CreateButton (Text, HELP_BUTTON_TYPE.OPTION_ITEM, OPTION_FLAG_STATE.HIT_ACTIVE, i, 
										                             cont.transform.position - new Vector3 (0, i * 24 + 12, 0));
										oh.ItemList.Add(btn);
																                
										cont.MakeChild (btn.gameObject);
								}
								break;
						// This collapse branch does not clear the text itself; the text was
						// already emptied at the start of SelectOption, so the result is the same
						// as for the other topics.
						case OPTION_FLAG_STATE.HIT_DISABLE://不可点击了
								
								Debug.LogWarning ("HIT_DISABLE " + obj.name);
								oh.flagState = OPTION_FLAG_STATE.HIT_ACTIVE;
								for(int i=0;i<oh.ItemList.Count;i++){
						    		cont.RemoveChild(((UIButton)oh.ItemList[i]).gameObject);
									Object.Destroy(((UIButton)oh.ItemList[i]).gameObject);	
								}
								oh.ItemList.Clear();
								
								break;
						}
						break;
				}
				// Runs after every topic click so the list lays out its rows again after sub-items
				// were added or removed.
				_list.RepositionItems();//刷新列表
		}

		/// <summary>
		/// Shows the tip for a clicked sub-item: the tag from the button selects the text array by
		/// topic number, and itemIndex selects the entry, which is shown with a red color tag in
		/// front.
		/// </summary>
		private void  SelectOptionItem(IUIObject obj)
		{

				// Sub-item buttons always carry the OptionItemHelp set in CreateButton; the topic
				// number comes from that data, not from the shared field.
				OptionItemHelp oih = (OptionItemHelp)((IEZDragDrop)obj).Data;
				// A topic number with no case, such as 0, leaves the current text unchanged.
				switch (oih.OptionIndex) {
				case 1:
				// Example: the third sub-item of topic 1 has itemIndex 2, so the field shows the
				// red tag followed by gamePre[2].
				_SpriteText.Text = "[#ff0000]"+gamePre [oih.itemIndex];
						break;
						case 2:
				_SpriteText.Text ="[#ff0000]"+gameCenter [oih.itemIndex];
						break;
						case 3:
				_SpriteText.Text = "[#ff0000]"+gameOver [oih.itemIndex];
						break;
						case 4:
				_SpriteText.Text = "[#ff0000]"+gameChiBi [oih.itemIndex];
						break;
						case 5:
				_SpriteText.Text = "[#ff0000]"+gameFifht [oih.itemIndex];
						break;
						case 6:
				_SpriteText.Text = "[#ff0000]"+gameEquip [oih.itemIndex];
						break;
						case 7:
				_SpriteText.Text = "[#ff0000]"+gamePackage [oih.itemIndex];
						break;
						case 8:
				_SpriteText.Text = "[#ff0000]"+gameSkill [oih.itemIndex];
						break;
						case 9:
				_SpriteText.Text ="[#ff0000]"+gameSkllArrtibute [oih.itemIndex];
						break;
						case 10:
				_SpriteText.Text = "[#ff0000]"+gamePreController [oih.itemIndex];
						break;
						case 11:
				_SpriteText.Text = "[#ff0000]"+gameSkillLan [oih.itemIndex];
						break;
						case 12:
				_SpriteText.Text = "[#ff0000]"+gameTalent [oih.itemIndex];
						break;
						case 13:
				_SpriteText.Text ="[#ff0000]"+gameAttribute [oih.itemIndex];
						break;
						case 14:
				_SpriteText.Text = "[#ff0000]"+gameFightChengChi [oih.itemIndex];
						break;
						case 15:
				_SpriteText.Text = "[#ff0000]"+gameGeRenSai [oih.itemIndex];
						break;
				}
			// Logs the shared topic number, which can differ from oih.OptionIndex if another topic
			// was clicked after this sub-item was built.
			Debug.LogWarning ("Select Item " + selectOptionIndex + " " + oih.itemIndex);
		}
	
		
		/// <summary>
		/// Returns the container at the given list position by reading the list item's GameObject;
		/// the argument is a position in _list, not a topic number.
		/// </summary>
		private UIListItemContainer GetContimer (int itemIndex)
		{
				// The returned item is cast to IUIObject to reach its GameObject, then the
				// container component is taken from that GameObject.
				IUIListObject obj = _list.GetItem (itemIndex);
				return ((IUIObject)obj).gameObject.GetComponent<UIListItemContainer> ();
		}
		
		
			
		/// <summary>
		/// Radio button handler for opening the help view; it does its work only when the button
		/// becomes selected, and ignores the event when the button is deselected.
		/// </summary>
		public void GameHelpNavigationRadio(IUIObject obj)
			{
					UIRadioBtn tempSkillProSlideTab=(UIRadioBtn)obj;
					// Value is true only for the selected radio button, so deselection events do
					// not rebuild the list.
					if(tempSkillProSlideTab.Value)//如果按下
					{
						UpdataeGameAudio(MUSIC.CLICK_MUSIC);
						GameTools.DoAnimation(tempSkillProSlideTab.gameObject,1f,0);	
							// Rebuilding here resets every topic to collapsed and clears the tip,
							// so the view always opens in the same state.
							initHelp();
							// Navigation requests are sent only after the list has been rebuilt.
							backGameHelpNavigation();
					}
			}

		/// <summary>
		/// Sends two navigation requests, each with a dictionary that maps key 0 to a one-element
		/// package array: first the dismiss set holding 71, then the bring-in set holding 74.
		/// </summary>
		public void backGameHelpNavigation()
			{			
					// Both arrays are assigned to fields, replacing their earlier contents, and
					// then wrapped in new dictionaries under key 0.
					BringInPkg = new int[1]{74};			
					DissMissPkg = new int[1]{71};

					// New dictionaries are made on every call, so repeated calls do not fail on a
					// duplicate key 0.
					_BringIn = new Dictionary<int, int[]>();
					_BringIn.Add(0, BringInPkg);
					_DissMiss = new Dictionary<int, int[]>();
					_DissMiss.Add(0, DissMissPkg);
		
		
					// The dismiss request goes out first, with the load-all command and the 71
					// package.
					ViewNavigation(NAVIGATION_MESSAGE.COMMAND_4_CENTE_NAVIGATION_PKG_LOAD_ALL, _DissMiss);
					// The bring-in request follows, with the load-my-own command and the 74
					// package.
					ViewNavigation(NAVIGATION_MESSAGE.COMMAND_1_CENTE_NAVIGATION_PKG_LOAD_MY_OWN, _BringIn);
			}
}
