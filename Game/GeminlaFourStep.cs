/*
 * Waits, as one step of the gem-inlay guide, for the equipment level-up panel to report a change
 * and then hands the guide on to GeminlaSixStep. Enter calls _Geminla.Navigation() and subscribes
 * the panel. Exit unsubscribes it so a later change cannot move a guide that has left this step.
 */
using UnityEngine;
#region 內聯

    public class GeminlaFourStep : State<TaskRemind>//宝石镶嵌前往前往锻造屋步骤
    {

        private static GeminlaFourStep m_instance;

        Vector3 pos;//目标点

        TaskRemind _TaskRemind;

        UIButton btn;
        public GeminlaFourStep() : base()
        {

        }
        /// <summary>
        /// Lazily creates one shared instance, so every Instance call returns the same state object
        /// and the same field values.
        /// </summary>
        public static GeminlaFourStep Instance()
        {
            if (m_instance == null)
            {
                m_instance = new GeminlaFourStep();
            }
            return m_instance;
        }

        public override void Enter(TaskRemind entityType)
        {
            _TaskRemind = entityType;
            _TaskRemind._Geminla.Navigation();
            entityType._EqLvUp_Panel.SetValueChangedDelegate(_EqLvUp_Panel_del);
            base.Enter(entityType);
        }

        public override void Execute(TaskRemind entityType)
        {
            base.Execute(entityType);
        }

        public override void Exit(TaskRemind entityType)
        {
            entityType._EqLvUp_Panel.RemoveValueChangedDelegate(_EqLvUp_Panel_del);
            base.Exit(entityType);
        }

        public override bool OnMessage(TaskRemind entityType, Telegram telegram)
        {
            return base.OnMessage(entityType, telegram);
        }

        public void _EqLvUp_Panel_del(IUIObject obj)
        {
           
            _TaskRemind.GetFSM().ChangeState(GeminlaSixStep.Instance());
        }
    }
    #endregion
