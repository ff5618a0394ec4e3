/*
 * Starts the world radio navigation, then waits for the world panel to report a change and moves
 * the join-city guide on to joinCityThreeStep.
 */
using UnityEngine;
#region 內聯

    public class joinCityTwoStep : State<TaskRemind>//第二步骤
    {

        private static joinCityTwoStep m_instance;

        TaskRemind _TaskRemind;

        public joinCityTwoStep() : base()
        {

        }
        /// <summary>
        /// One shared instance is created on the first call; every later call returns it.
        /// </summary>
        public static joinCityTwoStep Instance()
        {
            if (m_instance == null)
            {
                m_instance = new joinCityTwoStep();
            }
            return m_instance;
        }

        public override void Enter(TaskRemind entityType)
        {
            _TaskRemind = entityType;
            entityType._BuildingLevelUp.worldRadioNavigation();
            // Subscribed in Enter and removed in Exit, so only the active step reacts to the
            // panel.
            entityType._World_Panel.SetValueChangedDelegate(_World_Panel_Del);
            base.Enter(entityType);
        }

        public override void Execute(TaskRemind entityType)
        {
            base.Execute(entityType);
        }

        public override void Exit(TaskRemind entityType)
        {
            entityType._World_Panel.RemoveValueChangedDelegate(_World_Panel_Del);
            base.Exit(entityType);
        }

        public override bool OnMessage(TaskRemind entityType, Telegram telegram)
        {
            return base.OnMessage(entityType,telegram);
        }

        /// <summary>
        /// Any value change advances the guide, whatever obj is.
        /// </summary>
        public void _World_Panel_Del(IUIObject obj)
        {
            _TaskRemind.GetFSM().ChangeState(joinCityThreeStep.Instance());
        }
    }
    #endregion
