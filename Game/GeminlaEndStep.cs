/*
 * Final stop of the gem-inlay guide, reached when the back button is clicked in GeminlaSevenStep.
 * Every override simply hands off to the State base class, and Enter also keeps the entity.
 */
using UnityEngine;
#region 內聯

    /// <summary>
    /// Final empty state; the FSM stays here once the guide is done.
    /// </summary>
    public class GeminlaEndStep : State<TaskRemind>//结束步骤
    {

        private static GeminlaEndStep m_instance;

        TaskRemind _TaskRemind;

        UIButton btn;
        public Vector3 pos;//目标点
        public GeminlaEndStep() : base()
        {

        }
        /// <summary>
        /// Creates the single shared instance on the first call and returns that same object
        /// afterwards, so fields set in Enter carry over between visits.
        /// </summary>
        public static GeminlaEndStep Instance()
        {
            if (m_instance == null)
            {
                m_instance = new GeminlaEndStep();
            }
            return m_instance;
        }

        public override void Enter(TaskRemind entityType)
        {
            _TaskRemind = entityType;
            base.Enter(entityType);
        }

        public override void Execute(TaskRemind entityType)
        {
            base.Execute(entityType);
        }

        public override void Exit(TaskRemind entityType)
        {
            base.Exit(entityType);
        }

        public override bool OnMessage(TaskRemind entityType, Telegram telegram)
        {
            return base.OnMessage(entityType, telegram);
        }
    }
    #endregion
