/*
 * Guides the player to the gem-inlay equipment item, looking for it first among worn items and
 * then in the bag, and walks through clicking it, opening the wear or doff panel and pressing its
 * level button. The cursor button's Data holds the sub-step: 1 or 2 means moving to the item, 3
 * waits for invoked methods, 4 moves to the level button, and 5 lets the next press switch to
 * GeminlaFourStep. Execute reads Data each frame, while buttonChange and the two panel handlers
 * set it. The chosen item id and bag position are stored in _itemSave for later steps.
 */
using UnityEngine;
#region 內聯

    public class GeminlaThreeStep : State<TaskRemind>//宝石镶嵌步骤

    {

        private static GeminlaThreeStep m_instance;

        /// <summary>
        /// Remembers whether the item was found worn (1) or in the bag (2) so the Data 3 branch can
        /// re-select it once; -1 marks that as done.
        /// </summary>
        int oldBtnData = 0;
        Vector3 pos;//目标点

        Vector3 TextPos;//文本


        TaskRemind _TaskRemind;

        UIButton btn;

        public GameObject cloneTextObj;

        bool IsAnim=false;

        /// <summary>
        /// The worn or bag button where the item was found; Execute sets its Value to replay
        /// selecting it.
        /// </summary>
        UIRadioBtn _currentBtn;
        public GeminlaThreeStep() : base()
        {

        }

        public static GeminlaThreeStep Instance()
        {
            if (m_instance == null)
            {
                m_instance = new GeminlaThreeStep();
            }
            return m_instance;
        }

        public override void Enter(TaskRemind entityType)
        {
            IsAnim = false;
            Debug.Log("阶段three");
            _TaskRemind = entityType;
            btn = entityType._Cursor.GetComponentInChildren<UIButton>();
            entityType._DoffEquip_Panel.SetValueChangedDelegate(DoffMgrDel);//监听卸下装备面板
            entityType._WearEquip_Panel.SetValueChangedDelegate(WearMgrDel);//监听佩戴装备面板

            int _occupation = GameDatas.tServerUserData.c_gr_l.cbOccupation;
            // Occupations are one-based, so occupation 1 reads EquipArray[0]; the value read is
            // the item id to search for.
            int type = entityType.EquipArray[_occupation - 1];
            // Data 0 means not found. If neither search matches, it stays 0 and Execute does
            // nothing, leaving the guide waiting.
            btn.Data = 0;
            

            bool wear = false;//如果在身上找到了，则返回
            // Worn items are checked by index i in the server item array, bounded by the number of
            // item buttons.
            for (int i = 0; i < entityType._itemSave._item_btns.Length; i++)
            {
                CMD_GR_ItemInf _iteminfo = GameDatas.tServerUserData.c_gr_iteminf[i];
                if ((int)_iteminfo.dwItemId == type)
                {
                        // The target is built from the first item button: offset (-24, -24) then
                        // (+20, +30), a net (-4, +6) at z -150.
                        Vector3 targetPos = entityType._itemSave._item_btns[0].transform.position + new Vector3(-24f, -24f, 0);
                        _currentBtn = entityType._itemSave._item_btns[0];
                        pos = new Vector3(targetPos.x + 20, targetPos.y + 30, -150f);

                        TextPos = new Vector3(11.87691f, 94.54765f, -150);

                        btn.Data = 1;//在身上
                        Debug.Log("在身上@@@@@@@");
                        wear = true;

                        //物品
                        entityType._itemSave._slelect_itemId = (int)type;
                        entityType._itemSave._slelect_itemPos = _iteminfo.byteBagPos;

                        break;
                }
            }
            if (!wear)//如果在当前身上没有找到，则去背包里查询
            {

                if (entityType._itemSave._equipSellList.Count != 0)
                {
                    for (int i = 0; i < entityType._itemSave._equipSellList.Count; i++)
                    {
                        UIListItemContainer item = entityType._itemSave._equipSellList.GetItem(i) as UIListItemContainer;
                        wupinItem wupinitem = item.GetComponent<wupinItem>();
                        for (int j = 0; j < wupinitem.itemButtons.Length; j++)
                        {
                            // Bag entries are read at 107 + i * 4 + j, e.g. row 1, button 2 reads
                            // entry 113.
                            int id = 107 + i * 4 + j;
                            CMD_GR_ItemInf _iteminfo = GameDatas.tServerUserData.c_gr_iteminf[id];
                            if ((int)_iteminfo.dwItemId == type)
                            {
                                _currentBtn = wupinitem.itemButtons[j];
                                // The same net (-4, +6) offset from the button as in the worn
                                // case, at z -150.
                                pos = new Vector3(wupinitem.itemButtons[j].transform.position.x + 20, wupinitem.itemButtons[j].transform.position.y + 30, -150f)
                                    +new Vector3(-24f, -24f, 0);
                                TextPos = new Vector3(211.5394f, 68.86008f, -150);

                                
                                entityType._itemSave._slelect_itemId = (int)type;
                                entityType._itemSave._slelect_itemPos = _iteminfo.byteBagPos;

                                btn.Data = 2;//在背包里
                                Debug.Log("在背包里@@@@@@@");
                                wear = true;

                                break;
                            }
                        }


                    }
                }
                
               
            }

            cloneTextObj = entityType.InstantiateObj();//初始化手指
            cloneTextObj.transform.localScale = Vector3.zero;
            // If nothing was found, TextPos keeps the value from an earlier Enter, or zero on
            // first use.
            cloneTextObj.transform.position = TextPos;
            SpriteText spriteText = cloneTextObj.GetComponentInChildren<SpriteText>();
            // Hint text Geminla_Two; buttonChange replaces it with Geminla_Three once the item is
            // pressed.
            spriteText.Text = "[#ffffff]" + entityType.GetTaskText(TASK_TEXT.Geminla_Two);

            base.Enter(entityType);
        }

        public override void Execute(TaskRemind entityType)
        {

            // Data is an object, so it is null-checked before each unboxing cast to int.
            if (btn.Data != null)
            {
                if ((int)btn.Data == 1 || (int)btn.Data == 2)
                {
                    // Uses a fixed rate of 5 rather than entityType.speed; the IsAnim flag makes
                    // the arrival work below run only once.
                    entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, pos, Time.deltaTime * 5);

                    if (Vector3.Distance(entityType._Cursor.transform.position, pos) < 1f)
                    {
                        if (!IsAnim)
                        {
                            GameTools.DoAnimation(cloneTextObj, 1f, 0f);//＋1、收缩＋0
                            btn.SetValueChangedDelegate(buttonChange);//监听孔区域
                            taskAim taskAim = entityType._Cursor.GetComponent<taskAim>();
                            taskAim.StartAnim();
                            IsAnim = true;
                        }


                    }
                }
                else if ((int)btn.Data == 3)//点击找到的物品后
                {
                    // Waits until entityType.isInvoke is true. Setting _currentBtn.Value then
                    // selects the found item, and oldBtnData becomes -1 so this runs only on the
                    // first such frame.
                    if (entityType.isInvoke)
                    {
                        switch (oldBtnData)
                        {
                            case 1:
                                _currentBtn.Value = true;//开始调用得到物品的所有执行方法
                                oldBtnData = -1;
                                break;
                            case 2:
                                _currentBtn.Value = true;//开始调用得到物品的所有执行方法
                                oldBtnData = -1;
                                break;
                        }
                    }
                }
                else if ((int)btn.Data == 4)//点击孔区域按钮时
                {
                    entityType._Cursor.transform.position = Vector3.Lerp(entityType._Cursor.transform.position, pos, Time.deltaTime * entityType.speed);

                    if (Vector3.Distance(entityType._Cursor.transform.position, pos) < 1f)
                    {
                        // IsAnim is still true from the Data 1/2 arrival, so this block runs once
                        // and resets it. Re-subscribing buttonChange and setting Data 5 makes the
                        // next press on the cursor advance to GeminlaFourStep.
                        if (IsAnim)
                        {

                            GameTools.DoAnimation(cloneTextObj, 1f, 0f);//＋1、收缩＋0
                            btn.SetValueChangedDelegate(buttonChange);//上一步监听孔区域
                            btn.Data = 5;//前往下一步骤合成宝石
                            taskAim taskAim = entityType._Cursor.GetComponent<taskAim>();
                            taskAim.StartAnim();
                            IsAnim = false;
                        }


                    }
                }
            }
            base.Execute(entityType);
        }

        public override void Exit(TaskRemind entityType)
        {
            entityType.DestroyGameObject(cloneTextObj);
            // All three subscriptions are removed so none of these handlers fires on the shared
            // instance after the guide has left this step.
            btn.RemoveValueChangedDelegate(buttonChange);
            entityType._DoffEquip_Panel.RemoveValueChangedDelegate(DoffMgrDel);//监听装备面板
            entityType._WearEquip_Panel.RemoveValueChangedDelegate(WearMgrDel);
            base.Exit(entityType);
        }

        public override bool OnMessage(TaskRemind entityType, Telegram telegram)
        {

            return base.OnMessage(entityType, telegram);

        }

        public void buttonChange(IUIObject obj)//背包里的装备成功点击后
        {
            UIButton _button = (UIButton)obj;
            // Cases 1 and 2 differ only in the value saved to oldBtnData. Each replaces the hint
            // text, calls invokeMethods(0), unsubscribes so presses are ignored until the Data 4
            // arrival re-subscribes, and sets Data 3.
            switch ((int)_button.Data)
            {
                case 1://玩家装备成功后
                    Debug.Log("在身上");

                    _TaskRemind.DestroyGameObject(cloneTextObj);
                    cloneTextObj = _TaskRemind.InstantiateObj();//初始化手指
                    cloneTextObj.transform.localScale = Vector3.zero;
                    // The new hint is placed at a fixed position and starts at zero scale until
                    // the Data 4 arrival animates it.
                    cloneTextObj.transform.position = new Vector3(203.2814f, -74.36107f, -144.0032f);
                    SpriteText spriteText1 = cloneTextObj.GetComponentInChildren<SpriteText>();
                    spriteText1.Text = "[#ffffff]" + _TaskRemind.GetTaskText(TASK_TEXT.Geminla_Three);
                    _TaskRemind.invokeMethods(0);

                    oldBtnData = 1;
                    _button.RemoveValueChangedDelegate(buttonChange);
                    _button.Data = 3;
                    break;
                case 2://玩家装备成功后
                    Debug.Log("在背包里");
                    _TaskRemind.DestroyGameObject(cloneTextObj);
                    cloneTextObj = _TaskRemind.InstantiateObj();//初始化手指
                    cloneTextObj.transform.localScale = Vector3.zero;
                    cloneTextObj.transform.position = new Vector3(203.2814f, -74.36107f, -144.0032f);
                    SpriteText spriteText = cloneTextObj.GetComponentInChildren<SpriteText>();
                    spriteText.Text = "[#ffffff]" + _TaskRemind.GetTaskText(TASK_TEXT.Geminla_Three);
                    _TaskRemind.invokeMethods(0);

                    oldBtnData = 2;
                    _button.RemoveValueChangedDelegate(buttonChange);
                    _button.Data = 3;
                    break;
                case 5:
                    // Case 5 only arises after the level-button arrival in Execute; other Data
                    // values do nothing here.
                    _TaskRemind.GetFSM().ChangeState(GeminlaFourStep.Instance());//往下进行切换下一步
                    break;
            }
        }

        public void DoffMgrDel(IUIObject obj)//监听取下面板
        {
            // Data 4 redirects Execute to the doff panel's level button, which is shown first. The
            // single Lerp step here only starts the move; Execute finishes it.
            btn.Data = 4;//往下走
            _TaskRemind._DoffEqLevelBtn.gameObject.SetActive(true);
            _TaskRemind._DoffEqLevelBtn.Hide(false);
            _TaskRemind._DoffEqLevelText.gameObject.SetActive(true);
            _TaskRemind._DoffEqLevelText.Hide(false);
            //升级
            pos = new Vector3(_TaskRemind._DoffEqLevelBtn.transform.position.x, _TaskRemind._DoffEqLevelBtn.transform.position.y, _TaskRemind._Cursor.transform.position.z);

            _TaskRemind._Cursor.transform.position = Vector3.Lerp(_TaskRemind._Cursor.transform.position, pos, Time.deltaTime * _TaskRemind.speed);
           

            int type = _TaskRemind._itemSave._slelect_itemId;
            int pos_ = _TaskRemind._itemSave._slelect_itemPos;

            // The detail view is filled from the item id and bag position chosen in Enter.
            _TaskRemind._itemSave._DoffAtrribute.UpdateImage(type);//更新装备详细界面的图片
            _TaskRemind._itemSave._DoffAtrribute.UpdateAttribute(type, pos_, _TaskRemind._itemSave._DoffContinatMul,false);//更新装备详细信息
        }
        public void WearMgrDel(IUIObject obj)//监听装备面板
        {
            // Same as DoffMgrDel, but for the wear panel's level button and attribute view.
            btn.Data = 4;//往下走
            _TaskRemind._WearEqLevelBtn.gameObject.SetActive(true);
            _TaskRemind._WearEqLevelBtn.Hide(false);
            _TaskRemind._WearEqLevelText.gameObject.SetActive(true);
            _TaskRemind._WearEqLevelText.Hide(false);


            pos = new Vector3(_TaskRemind._WearEqLevelBtn.transform.position.x, _TaskRemind._WearEqLevelBtn.transform.position.y, _TaskRemind._Cursor.transform.position.z);

            _TaskRemind._Cursor.transform.position = Vector3.Lerp(_TaskRemind._Cursor.transform.position, pos, Time.deltaTime * _TaskRemind.speed);
           

            int type = _TaskRemind._itemSave._slelect_itemId;
            int pos_ = _TaskRemind._itemSave._slelect_itemPos;

            _TaskRemind._itemSave._WearAttribute.UpdateImage(type);//更新装备详细界面的图片
            _TaskRemind._itemSave._WearAttribute.UpdateAttribute(type, pos_, _TaskRemind._itemSave._WearContinatMul, false);//更新装备详细信息
        }
    }
    #endregion
