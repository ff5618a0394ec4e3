/*
 * Runs the skill-equip step as a phase machine whose phase is the cursor button's Data value.
 * Enter sets Data to -1, hooks buttonDlegate and panelChange, and spawns a hint. panelChange
 * clones the first undraggable skill in the list. Execute waits for both clones, then moves the
 * cursor to the clone (-1). A click sends the cursor to the first equip slot (1). The clone then
 * glides to the slot (2) and back (3) while a skill-change command goes to the server. Next the
 * cursor moves to the book-back control (4), and a final click (5) switches to
 * TaskRemind_SkillEndState.
 */
using UnityEngine;
public class TaskRemind_SkillThreeState : State<TaskRemind>
{
    private static TaskRemind_SkillThreeState m_instance;

    /// <summary>
    /// Destination of the cursor in phase 1 and of the clone in phase 2. Enter first sets it from
    /// SkillBtns[0], and panelChange then replaces it with that slot's EquipSkillItem sprite
    /// position.
    /// </summary>
    private Vector3 _destPos;
    private Vector3 _srcPos;

    private GameObject _items;
    private UIRadioBtn _cloneBtn;
    /// <summary>
    /// Clone position recorded on every frame of phase -1, so phase 3 can return the clone to where
    /// it stood in the list.
    /// </summary>
    private Vector3 _cloneOldPos;
    private SimpleSprite _simpleSprite;

    private TaskRemind _entityType;
    private UIButton btn;

    private JiNengItems _currtItem;
    /// <summary>
    /// Reset to -1 on entry; panelChange sets it to the flat array index of the chosen skill.
    /// </summary>
    private int _currtIndex;
    public GameObject cloneTextObj;
    private bool IsAnim;

    public TaskRemind_SkillThreeState()
    {

    }
    public static TaskRemind_SkillThreeState Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TaskRemind_SkillThreeState();
        }

        return m_instance;
    }

    public override void Enter(TaskRemind entityType)
    {
        IsAnim = false;
        _currtIndex = -1;
        _entityType = entityType;
        // Provisional destination that panelChange overwrites once the skill panel reports a
        // change.
        _destPos = entityType._college.SkillBtns[0].transform.position;
        btn = entityType._Cursor.GetComponentInChildren<UIButton>();
        // Data on the cursor button is the phase shared by Execute and buttonDlegate, and -1 is
        // the starting phase.
        btn.Data = -1;
        btn.SetValueChangedDelegate(buttonDlegate);
        entityType._jinengPanel.AddValueChangedDelegate(panelChange);
        Debug.Log(_destPos + "                 77777777777777777777777777777777777777" );


        cloneTextObj = entityType.InstantiateObj();
        cloneTextObj.transform.localScale = Vector3.zero ;
        cloneTextObj.transform.localScale = Vector3.zero;
        cloneTextObj.transform.position = new Vector3(-58.35869F, 104.8847F, -144.0032F);
        SpriteText temp = cloneTextObj.GetComponentInChildren<SpriteText>();
        temp.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.Skill_Two);

        // Hides both side buttons and clears their texts. Execute later fills _rightText and
        // brings in the right panel when the cursor reaches the clone.
        entityType._leftButton.Hide(true); ;
        entityType._leftButtonSprite.Hide(true);
        entityType._leftText.Text = string.Empty;

        entityType._rightButton.Hide(true);
        entityType._rightButtonSprite.Hide(true);
        entityType._rightText.Text = string.Empty;
        base.Enter(entityType);
    }

    public override void Execute(TaskRemind entityType)
    {
        // Nothing moves until panelChange has created both clones; until then each frame only
        // calls the base.
        if (_simpleSprite != null && _cloneBtn != null )
        {
            // Reparents the sprite to the clone button every frame, so the sprite follows the
            // button when phases 2 and 3 move it.
            _simpleSprite.transform.parent = _cloneBtn.transform;
            // Aim point is the clone's x and y at the cursor's own z, so the cursor keeps its
            // depth.
            Vector3 temp = new Vector3(_cloneBtn.transform.position.x, _cloneBtn.transform.position.y, entityType._Cursor.transform.position.z);
            if ((int)btn.Data == -1)
            {
                entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, temp, Time.deltaTime * entityType.speed);


                // Overwritten each frame of this phase; the value left when the click changes the
                // phase is where phase 3 sends the clone back.
                _cloneOldPos = _cloneBtn.transform.position;

                // IsAnim limits the panel text and cursor animation to one run while the cursor
                // waits for the click.
                if (Vector3.Distance(entityType._Cursor.transform.position, temp) < 1f && (int)btn.Data == -1 && !IsAnim)
                {
                    entityType._rightText.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.Skill_Two);

                    entityType.rightMgr.BringIn("_rightPanel");
                    taskAim aim = entityType._Cursor.GetComponent<taskAim>();
                    aim.StartAnim();
                    IsAnim = true;
                }
            }
            else if ((int)btn.Data == 1)
            {
                // Puts _destPos at the cursor's z before lerping, so the cursor moves only in x
                // and y; phase 2 then moves the clone to this same point.
                _destPos = new Vector3(_destPos.x, _destPos.y, _entityType._Cursor.transform.position.z);
                entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, _destPos, Time.deltaTime * entityType.speed);

                if (Vector3.Distance(entityType._Cursor.transform.position, _destPos) < 1f && (int)btn.Data == 1)
                {

                    taskAim aim = entityType._Cursor.GetComponent<taskAim>();
                    aim.StartAnim();
                    // IsAnim is cleared here so that the one-time arrival block of phase 4 can
                    // fire later.
                    IsAnim = false;
                    btn.Data = 2;
                }
            }
            else if ((int)btn.Data == 2)
            {
                // The clone moves with a fixed factor of deltaTime*2 instead of the entity's
                // speed. At 60 fps that is about 3% of the remaining gap per frame.
                _cloneBtn.transform.position = Vector3.Lerp(_cloneBtn.transform.position, _destPos, Time.deltaTime * 2);

                // Within 5 units the phase becomes 3 and buttonDlegate is unhooked, so clicks on
                // the cursor do nothing while the clone travels back.
                if (Vector3.Distance(_cloneBtn.transform.position, _destPos) < 5f && (int)btn.Data == 2)
                {
                    btn.Data = 3;
                    btn.RemoveValueChangedDelegate(buttonDlegate);
                }
            }

            else if ((int)btn.Data == 3)
            {
                _cloneBtn.transform.position = Vector3.Lerp(_cloneBtn.transform.position, _cloneOldPos, Time.deltaTime * 2);

                // Phase 4 needs both conditions: the clone back within 2 units, and
                // _college.isChangeSkill true. Until then the clone keeps easing toward
                // _cloneOldPos.
                if (Vector3.Distance(_cloneBtn.transform.position, _cloneOldPos) < 2f && (int)btn.Data == 3 && entityType._college.isChangeSkill)
                {
                    btn.Data = 4;
                }

                // _srcSkillId comes from panelChange and is sent only once. Resetting it to -1
                // after CmdToServer(6) stops later phase-3 frames from sending it again.
                if (entityType._srcSkillId != -1)
                {
                    entityType._college.cmd_gr_skillchange.dwSkillID = (uint)entityType._srcSkillId;
                    entityType._college.cmd_gr_skillchange.cbSrcPos = 255;
                    entityType._college.cmd_gr_skillchange.dwPosition = 0;
                    entityType._college.CmdToServer(6);
                    entityType._srcSkillId = -1;
                }
            }
            else if ((int)btn.Data == 4)
            {
                // Target sits 15 units left of the book-back control, at the cursor's z.
                Vector3 newTemp = new Vector3(_entityType._magic_book_back.transform.position.x - 15, _entityType._magic_book_back.transform.position.y, entityType._Cursor.transform.position.z);
                entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, newTemp, Time.deltaTime * entityType.speed);


                if (Vector3.Distance(entityType._Cursor.transform.position, newTemp) < 1f && (int)btn.Data == 4 && !IsAnim)
                {
                    // Replaces the current hint with the Skill_Four text at a fixed position. It
                    // starts at zero scale and DoAnimation plays on it right away.
                    _entityType.DestroyGameObject(cloneTextObj);
                    cloneTextObj = _entityType.InstantiateObj();
                    cloneTextObj.transform.localScale = Vector3.zero;
                    cloneTextObj.transform.position = new Vector3(110.9075F, 149.2634F, -144.0032F);
                    SpriteText hintText = cloneTextObj.GetComponentInChildren<SpriteText>();
                    hintText.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.Skill_Four);
                    GameTools.DoAnimation(cloneTextObj, 1, 0);
                    // Hooks buttonDlegate again, since phase 2 removed it, and sets Data to 5 so
                    // the next click on the cursor leaves the state through buttonDlegate.
                    btn.SetValueChangedDelegate(buttonDlegate);
                    btn.Data = 5;
                    taskAim tempaimmm = entityType._Cursor.GetComponent<taskAim>();
                    _entityType.rightMgr.Dismiss();
                    tempaimmm.StartAnim();
                    IsAnim = true;
                }
            }
        }


        
        
      base.Execute(entityType);
    }

    public override void Exit(TaskRemind entityType)
    {
        // Expects panelChange to have run during this state, because _cloneBtn and _simpleSprite
        // are dereferenced here to destroy the clones.
        entityType._jinengPanel.RemoveValueChangedDelegate(panelChange);
        _entityType.DestroyGameObject(_cloneBtn.gameObject);
        _entityType.DestroyGameObject(_simpleSprite.gameObject);
        _entityType.DestroyGameObject(null);
        TaskRemind.IsBookBack = true;
        _entityType._viewNavtion.magicClose();
        base.Exit(entityType);
    }

    public override bool OnMessage(TaskRemind entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }

    /// <summary>
    /// Handles clicks on the cursor button and acts only when Data is -1 or 5; any other phase
    /// value is ignored.
    /// </summary>
    public void buttonDlegate(IUIObject obj)
    {

        UIButton _button = (UIButton)obj;
        Debug.Log((int)_button.Data);
        if ((int)_button.Data == -1)
        {
            // Swaps the hint for the Skill_Three text and shows the same text in the right panel.
            // It then selects the clone radio button and moves to phase 1, so Execute sends the
            // cursor to the equip slot.
            _entityType.DestroyGameObject(cloneTextObj);
            cloneTextObj = _entityType.InstantiateObj();
            cloneTextObj.transform.localScale = Vector3.zero;
            cloneTextObj.transform.position = new Vector3(-33.89058F, 161.2863F, -144.0032F);

            SpriteText temp = cloneTextObj.GetComponentInChildren<SpriteText>();
            temp.Text = "[#ffffff]" + _entityType.GetTaskText(TASK_TEXT.Skill_Three);
            
            _entityType.rightMgr.Dismiss();
            _entityType._rightText.Text = "[#ffffff]" + _entityType.GetTaskText(TASK_TEXT.Skill_Three);

            _entityType.rightMgr.BringIn("_rightPanel");
            _cloneBtn.Value = true;
            _button.Data = 1;
        }
        else if ((int)_button.Data == 5)
        {
            _entityType.DestroyGameObject(cloneTextObj);
            // Hides the cursor before switching to TaskRemind_SkillEndState.
            _entityType._Cursor.gameObject.active = false;
            _entityType.GetFSM().ChangeState(TaskRemind_SkillEndState.Instance());
        }
    }

    /// <summary>
    /// Walks the skill list row by row with one flat counter across every button of every row, so
    /// the counter indexes _ji_Neng_Array. For example, with 4 buttons per row, row 1 button 2
    /// reads index 6.
    /// </summary>
    public void panelChange(IUIObject obj)
    {
        int index = 0;
        _entityType._college._Ji_Neng_Scrolllist.clipWhenMoving = false;
        for (int i = 0; i < _entityType._college._Ji_Neng_Scrolllist.Count; i++)
        {

            bool isChange = false;
            UIListItemContainer temp = (UIListItemContainer)_entityType._college._Ji_Neng_Scrolllist.GetItem(i);

            JiNengItems Items = temp.GetComponent<JiNengItems>();

            for (int j = 0; j < Items._btns.Length; j++)
            {
                // index is increased only after a button that does not match, so on a match it
                // already equals the chosen skill's array position.
                CollegeSkill _tempSkill = (CollegeSkill)_entityType._college._ji_Neng_Array[index];
                if (_tempSkill._skill_Draggable == 0)
                {
                    // The clone copies the original button and sprite at their positions, then the
                    // originals are deactivated, so only the clone shows in that spot.
                    _cloneBtn = UIRadioBtn.Create("_clone ", Items._btns[j].transform.position);
                    _cloneBtn.CopyAll(Items._btns[j]);


                    _simpleSprite = SimpleSprite.Create("_loneSprite", Items._sprites[j].transform.position);
                    _simpleSprite.Copy(Items._sprites[j]);
                    _simpleSprite.transform.parent = _cloneBtn.transform.parent;
                    isChange = true;
                    Items._sprites[j].gameObject.active = false;
                    Items._btns[j].gameObject.active = false;
                    _entityType._srcSkillId = _tempSkill._skill_id;
                    _currtItem = Items;
                    _currtIndex = index;
                    break;
                }
                index++;
            }
            // Stops at the first skill whose _skill_Draggable is 0. If none matches, the clone
            // fields keep their earlier values.
            if (isChange)
                break;
        }
        EquipSkillItem  _tempSprr= _entityType._college.SkillBtns[0].GetComponentInChildren<EquipSkillItem>();
        // Final destination is the sprite of the first equip slot's EquipSkillItem, replacing the
        // value set in Enter.
        _destPos =_tempSprr._sprite.transform.position;
        _entityType.openScreenLock();

        Debug.Log("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa" + _entityType._srcSkillId);
        

    }

}
