/*
 * Synchronizes the client's local SQLite game-data tables with the server, as one state of the
 * UpdateDataBase state machine. A global-update telegram starts the flow. Package 1 then carries
 * the server's per-table version list, which is compared with the local DT_VrsnInf table to queue
 * a cmdCodeData request for each table whose version differs. The later numbered package telegrams
 * each decode one binary struct into a positional SqlData row of ready-made SQL literals and
 * append it to entityType.queue. A BeginUpdate telegram records how many rows were queued and
 * switches to Updata_DataBase_Updata; progress is kept on the entity and in UpdateDataBase
 * statics, not in this singleton, apart from the last version struct.
 */
using System;
using System.Text;
using Mono.Data.Sqlite;

/// <summary>
/// A state-machine state whose only own data is cgdinfo. All real handling happens in OnMessage,
/// while Execute and Exit only defer to the base class.
/// </summary>
public class Updata_DataBase_Global : State<UpdateDataBase>
{
    /// <summary>
    /// The one shared instance, created on first use by Instance and handed to ChangeState by the
    /// state transitions.
    /// </summary>
    static Updata_DataBase_Global m_instance;
    /// <summary>
    /// Version list decoded from the most recent package 1 telegram; it is reset to a default
    /// struct on every Enter.
    /// </summary>
    CMD_GR_DataVarInfo cgdinfo;

    /// <summary>
    /// The constructor is public, so callers can still create separate instances besides the one
    /// Instance returns.
    /// </summary>
    public Updata_DataBase_Global()
    {
    }

    /// <summary>
    /// Creates the singleton lazily on the first call and returns that same object afterwards, so
    /// cgdinfo is shared by every state machine that uses this state.
    /// </summary>
    public static Updata_DataBase_Global Instance()
    {
        if (m_instance == null)
        {
            m_instance = new Updata_DataBase_Global();
        }
        return m_instance;
    }

    /// <summary>
    /// Turns text into a single-quoted SQL string literal by doubling each embedded quote. For
    /// example, it's becomes 'it''s', and null becomes the empty literal ''. Every string decoded
    /// from a struct buffer below passes through here before it goes into a SqlData row.
    /// </summary>
    static string Quote(string text)
    {
        return "'" + (text == null ? "" : text.Replace("'", "''")) + "'";
    }

    /// <summary>
    /// Replaces cgdinfo with a default-valued struct before the base Enter runs, so nothing decoded
    /// during an earlier visit to this state survives re-entry.
    /// </summary>
    public override void Enter(UpdateDataBase entityType)
    {
        cgdinfo = new CMD_GR_DataVarInfo();

        base.Enter(entityType);
    }

    /// <summary>
    /// Adds no per-update work; all progress in this state is driven by telegrams arriving through
    /// OnMessage.
    /// </summary>
    public override void Execute(UpdateDataBase entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(UpdateDataBase entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Dispatches on telegram.Msg through a chain of separate if blocks. Each matched message
    /// returns true as handled, and anything unmatched reaches the base call at the end. Package
    /// telegrams must carry a SystemPackage in _BehaObj: the as cast yields null for any other
    /// object, and reading dataObj from it then throws NullReferenceException.
    /// </summary>
    public override bool OnMessage(UpdateDataBase entityType, Telegram telegram)
    {
        // Entry trigger. It clears IsLoadingCity on the entity and calls CmdToServer(1), and
        // touches no other data. The version comparison therefore happens only when package 1
        // arrives.
        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global)
        {
            entityType.IsLoadingCity = false;
            UnityEngine.Debug.Log("读取数据库。。。。。。。。。。。。。");
            entityType.CmdToServer(1);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_1)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // Decodes the server's version array. The same szVar buffer is shown once as UTF-16
            // text for the log, then read element by element as version numbers below.
            cgdinfo = (CMD_GR_DataVarInfo)GameTools.BytesToStruct(package.dataObj, typeof(CMD_GR_DataVarInfo));
            UnityEngine.Debug.Log("版本信息\t\t:" + GameTools.CstringZero(Encoding.Unicode.GetString(cgdinfo.szVar)));
            // Rows of DT_VrsnInf are paired with szVar only by read position: the i-th row
            // returned is compared with szVar[i]. A mismatch is tagged with sub-code i + 1, so the
            // order in which this table yields its rows matters.
            SqliteDataReader dataReader = ClientSqllite.db.ReadFullTable("DT_VrsnInf");
            int i = 0;
            while (dataReader.Read())
            {
                // Stops once every szVar slot has been used, so extra local rows are ignored. If
                // the table has fewer rows than szVar has slots, the remaining slots are never
                // compared.
                if (i > cgdinfo.szVar.Length - 1)
                {
                    break;
                }

                // The Version column is looked up by name on each row, so its position in the
                // table does not matter; GetInt32 reads it as a 32-bit integer.
                int tempVersion = dataReader.GetInt32(dataReader.GetOrdinal("Version"));
                UnityEngine.Debug.Log(i + "cgdinfo.szVar[i] " + cgdinfo.szVar[i] + " ver" + tempVersion);
                // Queues a request only when the server slot is nonzero and differs from the local
                // version. Example: szVar {3, 0, 5} against local versions 3, 2, 4 skips slot 0 as
                // equal and skips slot 1 because the server value is 0. It then queues slot 2 with
                // ClientVer 4, ServerVer 5 and wSubCode 3.
                if (cgdinfo.szVar[i] != tempVersion && cgdinfo.szVar[i] != 0)
                {
                    cmdCodeData cd = new cmdCodeData();
                    cd.ClientVer = tempVersion;
                    cd.ServerVer = cgdinfo.szVar[i];
                    cd.wSubCode = i + 1;
                    // commandCode gathers per-table requests here. It is separate from
                    // entityType.queue, which gathers decoded rows from the later package
                    // telegrams.
                    entityType.commandCode.Enqueue(cd);
                }
                i++;
            }
            // Both static counters start at the number of pending requests; nothing in this method
            // changes either of them afterwards.
            UpdateDataBase.DataBseMaxCount = entityType.commandCode.Count;
            UpdateDataBase.DataBaseCurrentCount = entityType.commandCode.Count;
            // With pending requests the machine moves on to Updata_DataBase_Updata. With none,
            // IsBeginCheck is raised and it goes straight to Updata_DataBase_ToCity.
            if (entityType.commandCode.Count > 0)
            {
                entityType.GetFSM().ChangeState(Updata_DataBase_Updata.Instance());
            }
            else
            {
                // IsBeginCheck is set only on this no-update path; the update path leaves it
                // unchanged.
                UpdateDataBase.IsBeginCheck = true;
                entityType.GetFSM().ChangeState(Updata_DataBase_ToCity.Instance());
            }
            return true;
        }

        // Packages 2 and up each carry one record for one table, all handled the same way. The
        // struct is decoded, its text buffers are converted from UTF-16, every field is formatted
        // as an SQL literal, and the row is appended to entityType.queue.
        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_2)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // BytesToStruct is given the struct's Type and returns a boxed value. The cast unboxes
            // it and throws InvalidCastException if the result is not that struct.
            tagData_MissionInfo Info = (tagData_MissionInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_MissionInfo));
            // Text fields arrive as UTF-16 byte buffers. GetString decodes the whole buffer, and
            // CstringZero is applied before the value is quoted.
            string name = GameTools.CstringZero(Encoding.Unicode.GetString(Info.szName));
            string description = GameTools.CstringZero(Encoding.Unicode.GetString(Info.szDescription));

            // Data is positional, so its order must stay as written. Adding, removing or swapping
            // an entry shifts every later value into a different slot for whatever reads the
            // queue.
            SqlData data = new SqlData();
            data.tableName = "DT_TskInf";
            // cbResourceType is stored here as the value of an ASCII digit: subtracting the code
            // of '0' turns '3' (51) into 3. The daily-task, achievement and gift records below
            // write their cbResourceType unchanged.
            data.Data = new string[]{Info.dwId+"",
                                     Quote(name),
                                     Quote(description),
                                     Info.cbType+"",
                                     Info.bTip+"",
                                     Info.dwMansionLevel+"",
                                     Info.bAutomaticAccept+"",
                                     (Info.cbResourceType - (byte)'0') + "",
                                     Info.dwResourceCount+"",
                                     Info.dwRewardsID+""
                                    };
            // Rows only accumulate in entityType.queue; this class never executes SQL for them.
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_3)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // Daily-task record for DT_DlyTskInf, built the same way as package 2 except that no
            // field gets the digit conversion.
            tagData_DayMissionInfo Info = (tagData_DayMissionInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_DayMissionInfo));
            string name = GameTools.CstringZero(Encoding.Unicode.GetString(Info.szName));
            string description = GameTools.CstringZero(Encoding.Unicode.GetString(Info.szDescription));
            SqlData data = new SqlData();
            data.tableName = "DT_DlyTskInf";
            data.Data = new string[]{Info.dwId+"",
                                     Quote(name),
                                     Quote(description),
                                     Info.cbType+"",
                                     Info.dwMansionLevel+"",
                                     Info.dwCompleteTypes+"",
                                     Info.dwCompleteCount+"",
                                     Info.cbResourceType+"",
                                     Info.dwResourceCount+"",
                                     Info.dwRewardsID+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_4)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // Achievement record of seven values: name and description are quoted, and the rest
            // are written as plain numbers.
            tagData_AchvmntInfo Info = (tagData_AchvmntInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_AchvmntInfo));
            string name = GameTools.CstringZero(Encoding.Unicode.GetString(Info.szName));
            string description = GameTools.CstringZero(Encoding.Unicode.GetString(Info.szDescription));


            SqlData data = new SqlData();
            data.tableName = "DT_AchvmntTskInf";
            data.Data = new string[]{Info.dwId+"",
                                     Quote(name),
                                     Quote(description),
                                     Info.dwCompleteTypes+"",
                                     Info.cbResourceType+"",
                                     Info.dwResourceCount+"",
                                     Info.dwRewardsID+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_5)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // Completion-type record. All four decoded text buffers, including szExecutiveScript,
            // pass through Quote, so embedded single quotes are doubled.
            tagData_MissionCompleteInfo Info = (tagData_MissionCompleteInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_MissionCompleteInfo));
            string szExplain = GameTools.CstringZero(Encoding.Unicode.GetString(Info.szExplain));
            string szAssociationList = GameTools.CstringZero(Encoding.Unicode.GetString(Info.szAssociationList));
            string szAssociationColumns = GameTools.CstringZero(Encoding.Unicode.GetString(Info.szAssociationColumns));
            string szExecutiveScript = GameTools.CstringZero(Encoding.Unicode.GetString(Info.szExecutiveScript));

            SqlData data = new SqlData();
            data.tableName = "DT_CmpltTpInf";
            data.Data = new string[]{Info.dwId+"",
                                     Quote(szExplain),
                                     Quote(szAssociationList),
                                     Quote(szAssociationColumns),
                                     Info.cbJudgmentType+"",
                                     Info.dwJudgmentValue+"",
                                     Quote(szExecutiveScript)
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_6)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            tagData_ItemInfo Info = (tagData_ItemInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_ItemInfo));
            byte[] bytes;

            // gainCost, salePrice and effects each pack one leading byte followed by four bytes
            // decoded with GameTools.bytesToUint. Each becomes the text "leading,value"; for
            // example, a leading byte 2 and a decoded 150 give "2,150". Each source array needs at
            // least five bytes, or Array.Copy throws ArgumentException.
            byte gainCostByte = Info.gainCost[0];
            // A fresh four-byte buffer is allocated for each packed field, so no bytes carry over
            // from the previous conversion.
            bytes = new byte[4];
            Array.Copy(Info.gainCost, 1, bytes, 0, bytes.Length);
            int gainCostInt = GameTools.bytesToUint(bytes);
            string gainCost = "" + gainCostByte + "," + gainCostInt + "";

            byte salePriceByte = Info.salePrice[0];
            bytes = new byte[4];
            Array.Copy(Info.salePrice, 1, bytes, 0, bytes.Length);
            int salePriceInt = GameTools.bytesToUint(bytes);
            string salePrice = "" + salePriceByte + "," + salePriceInt + "";


            byte effectsByte = Info.effects[0];
            bytes = new byte[4];
            Array.Copy(Info.effects, 1, bytes, 0, bytes.Length);
            int effectsInt = GameTools.bytesToUint(bytes);
            string effects = "" + effectsByte + "," + effectsInt + "";

            SqlData data = new SqlData();
            data.tableName = "DT_EqpmntInf";
            // The three packed fields are wrapped in quotes by hand rather than through Quote.
            // Their text holds only digits and a comma, so there is nothing to escape.
            data.Data = new string[]{Info.dwId+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szName))),
                                     Info.cbType+"",
                                     Info.cbQuality+"",
                                     Info.wDurability+"",
                                     Info.cbCharacterLevel+"",
                                     Info.cbLevel+"",
                                     Info.dwProfessionLimit+"",

                                     Info.cbPowerTrough+"",
                                     Info.cbBrainsTrough+"",
                                     Info.cbCriticalTrough+"",
                                     Info.cbAgileTrough+"",
                                     Info.cbHitTrough+"",
                                     Info.cbArmorTrough+"",
                                     Info.cbDodgeTrough+"",
                                     Info.cbEnduranceTrough+"",
                                     Info.cbPVPStrenghtTrough+"",
                                     Info.cbPVPTenacityTrough+"",

                                     Info.bBind+"",
                                     "'"+ gainCost +"'",
                                     "'"+ salePrice +"'",
                                     "'"+ effects +"'",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szDescription))),

                                     Info.dwDuration+"",
                                     Info.dwMinDamage+"",
                                     Info.dwMaxDamage+"",
                                     Info.dwSpeed+"",
                                     Info.dwLife+"",
                                     Info.dwPower+"",
                                     Info.dwMethodInjury+"",
                                     Info.dwIntelligence+"",
                                     Info.dwCrit+"",
                                     Info.dwAgile+"",
                                     Info.dwHit+"",
                                     Info.dwArmor+"",
                                     Info.dwDodge+"",
                                     Info.dwEndurance+"",
                                     Info.dwToughness+"",
                                     Info.dwLceInjury+"",
                                     Info.dwFireInjury+"",
                                     Info.dwWindLnjury+"",
                                     Info.dwToLnjury+"",
                                     Info.dwResistance+"",
                                     Info.dwLceResistance+"",
                                     Info.dwFireResistance+"",
                                     Info.dwWindResistance+"",
                                     Info.dwToResistance+"",
                                     Info.dwProficientIn+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szAddition))),
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szExplain))),
                                     Info.ImageId+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_7)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            tagData_OccupationInfo Info = (tagData_OccupationInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_OccupationInfo));

            SqlData data = new SqlData();
            data.tableName = "DT_Occupation";
            // This is the only record in this method that sets IsID; every other SqlData is left
            // with that field's default.
            data.IsID = true;
            data.Data = new string[]{Info.cbOccupationId+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szOccupationName))),
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.zsOccupationDescrib)))
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_8)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            tagData_TalentInfo Info = (tagData_TalentInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_TalentInfo));

            SqlData data = new SqlData();
            data.tableName = "DT_Talent";
            // Talent rows carry their own id and the occupation id as plain numbers, ahead of the
            // two quoted texts.
            data.Data = new string[]{Info.cbTalentId+"",
                                     Info.cbOccupationId+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szTalentName))),
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szTalentDescrib)))
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_9)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // Skill record. Only szSkillName and szDescrib are text; every other field is
            // converted with + "" and written unquoted.
            tagData_SkillInfo Info = (tagData_SkillInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_SkillInfo));

            SqlData data = new SqlData();
            data.tableName = "DT_SkllDtl";
            data.Data = new string[]{Info.cbSkillId+"",
                                     Info.OccupationId+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szSkillName))),
                                     Info.cbSkillLevel+"",
                                     Info.cbNeedPlayerLevel+"",
                                     Info.dwTuition+"",
                                     Info.dwMPCost+"",
                                     Info.bDraggable+"",
                                     Info.cbSkillType+"",
                                     Info.cbTalentId+"",
                                     Info.wEffect+"",
                                     Info.wGuide+"",
                                     Info.dwCDTime+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szDescrib))),
                                     Info.SkillAction+"",
                                     Info.SkillMove+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_10)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // Player level record beginning with cbOccupationId then cbLevel. Unlike the monster
            // record below it has no text field, so nothing is quoted.
            tagData_PlayerPropertiesInfo Info = (tagData_PlayerPropertiesInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_PlayerPropertiesInfo));

            SqlData data = new SqlData();
            data.tableName = "DT_LvlPrprtyDtl";
            data.Data = new string[]{Info.cbOccupationId+"",
                                     Info.cbLevel+"",
                                     Info.dwHp+"",
                                     Info.dwMp+"",
                                     Info.dwMaxDamage+"",
                                     Info.dwMinDamage+"",
                                     Info.dwSpeel+"",
                                     Info.dwStenth+"",
                                     Info.dwMagicHurt+"",
                                     Info.dwBrains+"",
                                     Info.dwCritical+"",
                                     Info.dwAgile+"",
                                     Info.dwTarget+"",
                                     Info.dwArmor+"",
                                     Info.dwDodge+"",
                                     Info.dwEndurance+"",
                                     Info.dwTenacity+"",
                                     Info.dwStrength+"",
                                     Info.dwIceHurt+"",
                                     Info.dwFireHurt+"",
                                     Info.dwWindHurt+"",
                                     Info.dwSoilHurt+"",
                                     Info.dwIceResistance+"",
                                     Info.dwFireResistance+"",
                                     Info.dwWindResistance+"",
                                     Info.dwSoilResistance+"",
                                     Info.dwSkillfulAt+"",
                                     Info.dwNeedExperience+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_11)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // Monster record with a quoted name right after dwMonsterId. Its three target slots
            // and five skill slots close the row as separate values rather than a joined list.
            tagData_MonsterPropertiesInfo Info = (tagData_MonsterPropertiesInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_MonsterPropertiesInfo));

            SqlData data = new SqlData();
            data.tableName = "DT_AILvlPrprtyDtl";
            data.Data = new string[]{Info.dwMonsterId+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szMonsterName))),
                                     Info.cbLevel+"",
                                     Info.dwHp+"",
                                     Info.dwMp+"",
                                     Info.dwMaxDamage+"",
                                     Info.dwMinDamage+"",
                                     Info.dwSpeel+"",
                                     Info.dwStenth+"",
                                     Info.dwMagicHurt+"",
                                     Info.dwBrains+"",
                                     Info.dwCritical+"",
                                     Info.dwAgile+"",
                                     Info.dwTarget+"",
                                     Info.dwArmor+"",
                                     Info.dwDodge+"",
                                     Info.dwEndurance+"",
                                     Info.dwIceHurt+"",
                                     Info.dwFireHurt+"",
                                     Info.dwWindHurt+"",
                                     Info.dwSoilHurt+"",
                                     Info.dwIceResistance+"",
                                     Info.dwFireResistance+"",
                                     Info.dwWindResistance+"",
                                     Info.dwSoilResistance+"",
                                     Info.dwTarget1+"",
                                     Info.dwTarget2+"",
                                     Info.dwTarget3+"",
                                     Info.dwSkills1+"",
                                     Info.dwSkills2+"",
                                     Info.dwSkills3+"",
                                     Info.dwSkills4+"",
                                     Info.dwSkills5+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_13)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // Dungeon record with three quoted texts. dwResetDate is written as its raw number,
            // not as a date string.
            tagData_DungdeonInfo Info = (tagData_DungdeonInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_DungdeonInfo));

            SqlData data = new SqlData();
            data.tableName = "DT_DngnsInf";
            data.Data = new string[]{Info.dwId+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szName))),
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szDescription))),
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szReset))),
                                     Info.dwAverageLevel+"",
                                     Info.dwMansionLevel+"",
                                     Info.dwResetDate+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_14)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            tagData_StageInfo Info = (tagData_StageInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_StageInfo));

            byte[] uintBytes;

            // equipmentInfo is read as consecutive two-byte IDs via bytes_to_Uint16 and joined
            // with commas; the separator is skipped only for the pair starting at Length - 2.
            // Example: a six-byte buffer yields three IDs such as "7,0,12". Every slot is emitted,
            // zeros included, and an empty buffer gives "". The length must be even: with an odd
            // length the last Array.Copy reads past the end and throws.
            string EquipmentIDList = "";
            for (int i = 0; i < Info.equipmentInfo.Length; i += 2)
            {
                uintBytes = new byte[2];
                Array.Copy(Info.equipmentInfo, i, uintBytes, 0, uintBytes.Length);
                int equipmentID = GameTools.bytes_to_Uint16(uintBytes);
                if (i != Info.equipmentInfo.Length - 2)
                {
                    EquipmentIDList += equipmentID + ",";
                }
                else
                {
                    EquipmentIDList += equipmentID;
                }

            }

            // monsterIDList is built the same way from cbMonsterList, with the same even-length
            // requirement. cbMonsterNum is stored separately and does not limit how many IDs are
            // emitted.
            string monsterIDList = "";
            for (int i = 0; i < Info.cbMonsterList.Length; i += 2)
            {
                uintBytes = new byte[2];
                Array.Copy(Info.cbMonsterList, i, uintBytes, 0, uintBytes.Length);
                int monsterID = GameTools.bytes_to_Uint16(uintBytes);
                if (i != Info.cbMonsterList.Length - 2)
                {
                    monsterIDList += monsterID + ",";
                }
                else
                {
                    monsterIDList += monsterID;
                }

            }

            SqlData data = new SqlData();
            data.tableName = "DT_CstmsPssInf";
            // Both ID lists are quoted by hand, because they contain only digits and commas.
            data.Data = new string[]{Info.dwId+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szName))),
                                     Info.cbType+"",
                                     Info.cbCount+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szInformation))),
                                     Info.cbStamina+"",
                                     Info.cbEnergy+"",
                                     Info.cbDropCount+"",
                                     "'"+ EquipmentIDList +"'",
                                     Info.cbMonsterNum+"",
                                     "'"+ monsterIDList + "'",
                                     Info.dwDuplicateID+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szGradeDescription))),
                                     Info.cbDropChance+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_15)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // Cooldown record. Besides queuing the row, it logs each dwId at error level, so every
            // package 15 shows up in the error log.
            tagData_ColdDownInfo Info = (tagData_ColdDownInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_ColdDownInfo));

            SqlData data = new SqlData();
            data.tableName = "DT_CDInf";
            data.Data = new string[]{Info.dwId+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szCDName))),
                                     Info.dwTimeLimit+"",
                                     Info.dwTimeCount+"",
                                     Info.dwListCount+"",
                                     Info.dwAddCount+"",
                                     Info.dwShareRatio+""
                                    };
            entityType.queue.Enqueue(data);
            UnityEngine.Debug.LogError("entityType.\tqueueentityType.\tqueue" + Info.dwId);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_16)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // Gift record of four numbers and no text; cbResourceType goes in as the raw byte.
            tagData_GiftInfo Info = (tagData_GiftInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_GiftInfo));

            SqlData data = new SqlData();
            data.tableName = "DT_GftInf";
            data.Data = new string[]{Info.dwLevel+"",
                                     Info.dwOnlineTime+"",
                                     Info.cbResourceType+"",
                                     Info.dwResourceCount+""
                                    };
            entityType.queue.Enqueue(data);

            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_17)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // The building records from here through package 23 all start with dwLevel followed by
            // a silver amount, and none of them contains text.
            tagData_MainBuildingInfo Info = (tagData_MainBuildingInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_MainBuildingInfo));

            SqlData data = new SqlData();
            data.tableName = "DT_MnsnInf";
            data.Data = new string[]{Info.dwLevel+"",
                                     Info.dwSilvers+"",
                                     Info.dwCDTime+"",
                                     Info.dwTaskID +"",
                                     Info.dwCountMax+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }
        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_18)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            tagData_TreasuryInfo Info = (tagData_TreasuryInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_TreasuryInfo));

            SqlData data = new SqlData();
            data.tableName = "DT_TrsyInf";
            data.Data = new string[]{Info.dwLevel+"",
                                     Info.dwSilvers+"",
                                     Info.dwTimeCount+"",
                                     Info.dwGetNumber+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_19)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // The three b-prefixed flags are converted with + "" like the numbers, so their text
            // depends on each field's type.
            tagData_CollegeInfo Info = (tagData_CollegeInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_CollegeInfo));

            SqlData data = new SqlData();
            data.tableName = "DT_CllgInf";
            data.Data = new string[]{Info.dwLevel+"",
                                     Info.dwSilvers+"",
                                     Info.dwCDTime+"",

                                     Info.bAddSkills+"",
                                     Info.bAddSpecialization+"",
                                     Info.bAddTalent+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_20)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            tagData_ArenaInfo Info = (tagData_ArenaInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_ArenaInfo));

            SqlData data = new SqlData();
            data.tableName = "DT_ArnInf";
            data.Data = new string[]{Info.dwLevel+"",
                                     Info.dwSilvers+"",
                                     Info.dwCDTime+"",
                                     Info.dwConsumptionEnergy+"",
                                     Info.dwAddExp+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_21)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            tagData_ShopInfo Info = (tagData_ShopInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_ShopInfo));

            SqlData data = new SqlData();
            data.tableName = "DT_StrInf";
            data.Data = new string[]{Info.dwLevel+"",
                                     Info.dwSilvers+"",
                                     Info.dwCDTime+"",
                                     Info.dwMosaicLevelMax+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_22)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // The market record puts dwCostSilvers in the second slot, where the other building
            // records use dwSilvers.
            tagData_MarketInfo Info = (tagData_MarketInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_MarketInfo));

            SqlData data = new SqlData();
            data.tableName = "DT_MarketInf";
            data.Data = new string[]{Info.dwLevel+"",
                                     Info.dwCostSilvers+"",
                                     Info.dwCDTime+"",
                                     Info.dwPurchaseLimit+"",
                                     Info.dwAmountLimit+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_23)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            tagData_AltarInfo Info = (tagData_AltarInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_AltarInfo));


            SqlData data = new SqlData();
            data.tableName = "DT_Altinf";
            data.Data = new string[]{Info.dwLevel+"",
                                     Info.dwSilvers+"",
                                     Info.dwTimeCount+"",
                                     Info.dwUpperLimit+"",
                                     Info.dwImmediatelyMagic+"",
                                     Info.dwEverydayNumber+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_24)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // Reputation record with quoted texts placed between numbers. The order here is the
            // order in which readers of the queue receive the values.
            tagData_ReputationInfo Info = (tagData_ReputationInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_ReputationInfo));


            SqlData data = new SqlData();
            data.tableName = "DT_RpttnInf";
            data.Data = new string[]{Info.dwId+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szName))),
                                     Info.cbFactionID+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szDescription))),
                                     Info.dwInitialValue+"",
                                     Info.dwUpperLimit+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szGetDescription)))
                                    };
            entityType.queue.Enqueue(data);

            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_25)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // Government-position record. It starts with dwLevel instead of an id, followed by a
            // quoted name.
            tagData_GovernmentPosInfo Info = (tagData_GovernmentPosInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_GovernmentPosInfo));


            SqlData data = new SqlData();
            data.tableName = "DT_GvrnmntInf";
            data.Data = new string[]{Info.dwLevel+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szName))),
                                     Info.dwMansionLevel+"",
                                     Info.dwGlory+"",
                                     Info.dwImmediatelySivers+"",
                                     Info.dwEverydaySivers+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }

        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_26)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // World record: only szName is text, and the other three values go in as numbers.
            tagData_WorldInfo Info = (tagData_WorldInfo)GameTools.BytesToStruct(package.dataObj, typeof(tagData_WorldInfo));


            SqlData data = new SqlData();
            data.tableName = "DT_ThWldInf";
            data.Data = new string[]{Info.dwID+"",
                                     Quote(GameTools.CstringZero(Encoding.Unicode.GetString(Info.szName))),
                                     Info.dwLevel+"",
                                     Info.dwCountryID+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }
        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_27)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            // Packages 27 to 29 are two-value rows with no text: a count and a price for
            // DT_WrhsInf and DT_BldInf, and an Id and a Num for DT_UseGold.
            tagData_BagUpPrice Info = (tagData_BagUpPrice)GameTools.BytesToStruct(package.dataObj, typeof(tagData_BagUpPrice));


            SqlData data = new SqlData();
            data.tableName = "DT_WrhsInf";
            data.Data = new string[]{Info.dwCount+"",
                                     Info.dwPrice+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }
        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_28)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            tagData_BuildSockPrice Info = (tagData_BuildSockPrice)GameTools.BytesToStruct(package.dataObj, typeof(tagData_BuildSockPrice));


            SqlData data = new SqlData();
            data.tableName = "DT_BldInf";
            data.Data = new string[]{Info.dwCount+"",
                                     Info.dwPrice+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }
        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_Package_29)
        {
            SystemPackage package = telegram._BehaObj as SystemPackage;

            tagData_UseGold Info = (tagData_UseGold)GameTools.BytesToStruct(package.dataObj, typeof(tagData_UseGold));


            SqlData data = new SqlData();
            data.tableName = "DT_UseGold";
            data.Data = new string[]{Info.Id+"",
                                     Info.Num+""
                                    };
            entityType.queue.Enqueue(data);
            return true;
        }
        // Closes the record stream. UpdateMaxCount captures the size of queue at this moment, so
        // only packages handled before this telegram are counted, and the state then switches to
        // Updata_DataBase_Updata with the queue filled. BeginUpdate is a static flag on
        // UpdateDataBase, visible wherever that class is used.
        if (telegram.Msg == (int)GameMessage.DataBase_UpdateData_Global_BeginUpdate)
        {
            UpdateDataBase.BeginUpdate = true;
            UpdateDataBase.UpdateMaxCount = entityType.queue.Count;
            UnityEngine.Debug.Log("当前修改的表的数量 " + entityType.queue.Count);
            entityType.GetFSM().ChangeState(Updata_DataBase_Updata.Instance());
            return true;
        }
        // Any message not matched above, including package numbers without a block here, goes to
        // the base class, whose return value decides whether it counts as handled.
        return base.OnMessage(entityType, telegram);
    }
}
