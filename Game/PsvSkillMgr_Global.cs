/*
 * Handles the request to play passive skills for the current round. From currentData it takes each
 * passive skill's seat and id, looks each id up in DT_SkllDtl, and keeps only rows whose SkillType
 * equals the type in the telegram (4 or 5). The matching SkillAction values and seats go to
 * PlayPsvSkill. Type 4 then runs in PsvSkillMgr_ZhuTiao, and type 5 runs in PsvSkillMgr_Ing, which
 * reports each finished clip back. Other states on this entity only poll animations, so every play
 * request starts here.
 */
using UnityEngine;
using EasyMotion2D;
using Mono.Data.Sqlite;

public class PsvSkillMgr_Global:State<PsvSkillMgr>
{
	static PsvSkillMgr_Global m_instance;
	
	public static PsvSkillMgr_Global Instance()
	{
		
		if ( m_instance == null )
		{
            m_instance=new PsvSkillMgr_Global();
		}
		
		return m_instance;
		
	}

//------------------------------------ENTER()
	public override void Enter( PsvSkillMgr entityType )
	{
		base.Enter( entityType );
	}

//------------------------------------EXEC()
	public override void Execute( PsvSkillMgr entityType )
	{
		base.Execute( entityType );
	}
	
	
	
//------------------------------------EXIT()
	public override void Exit( PsvSkillMgr entityType )
	{
		base.Exit( entityType );
	}
	
	
//------------------------------------ON_MESSAGE()
	public override bool OnMessage( PsvSkillMgr entityType, Telegram telegram )
    {

        // Clears the previous animation list and finished count first, so the polling states do
        // not act on old clips.
        if (telegram.Msg == (int)Behavior.BEHAVIOR_PSVSKILLBUFFERSEND)
        {
            
            entityType.psvskillAnims = null;
            entityType.psvNumber = 0;
            int psv_count = entityType.currentData.fight.psvcount;
            int[] _tempSit = new int[psv_count];
            int[] _tempPsvid = new int[psv_count];

            for (int i = 0; i < psv_count; i++)
            {
                _tempSit[i] = entityType.currentData.psvSkill[i].sit;
                _tempPsvid[i] = (int)entityType.currentData.psvSkill[i].passiveid;
            }
            

            SqliteDataReader reader = null;

            int psv_count2 = 0;
            int psv_type = 0;
            // The requested SkillType arrives as the telegram's _BehaObj; FightFactoryMgr_Dot
            // sends 5.
            psv_type = (int)telegram._BehaObj;
            if(psv_type == 4)
            {
                Debug.Log("^^^^^^^^^^^^^^^^^^^^^^^^^^^^^%%%%%%%^^");
                // The first pass only counts matching rows so the arrays can be sized exactly; the
                // second pass fills them in the same order.
                for (int i = 0; i < psv_count; i++)
                {
                    reader = ClientSqllite.db.ExecuteQuery("select * from DT_SkllDtl where SkillId = '" + _tempPsvid[i] + "'");
                    

                    while (reader.Read())
                    {
                        int psvType = reader.GetInt32(reader.GetOrdinal("SkillType"));


                        if (psvType == 4)
                        {
                            psv_count2++;
                        }
                    }

                }


                int[] _psvid = new int[psv_count2];
                int[] _state_who = new int[psv_count2];
                int index = 0;

                for (int i = 0; i < psv_count; i++)
                {

                    reader = ClientSqllite.db.ExecuteQuery("select * from DT_SkllDtl where SkillId = '" + _tempPsvid[i] + "'");


                    Debug.Log("&&&&&&&&&&&&&&^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^&&& _tempPsvid[i] : " + _tempPsvid[i]);
                    while (reader.Read())
                    {
                        int psvType = reader.GetInt32(reader.GetOrdinal("SkillType"));


                        if (psvType == 4)
                        {
                            // SkillAction, not the skill id, is what PlayPsvSkill uses as the clip
                            // name, and the seat comes from the passive skill that matched.
                            _psvid[index] = reader.GetInt32(reader.GetOrdinal("SkillAction"));
                            Debug.Log(" _psvid[_tempIn ] : " + _psvid[index] + "********_tempIn : " + index);
                            _state_who[index] = _tempSit[i];
                            index++;
                        }


                    }
                }


                index = 0;
                Debug.Log("^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^state_who.length ; "+_state_who.Length);
                entityType.PlayPsvSkill(_state_who, _psvid);
                // Type-4 animations finish in PsvSkillMgr_ZhuTiao, which does not report back to
                // the fight manager.
                entityType.GetFSM().ChangeState(PsvSkillMgr_ZhuTiao.Instance());
            }
            else if (psv_type == 5)
            {
                
                for (int i = 0; i < psv_count; i++)
                {
                    reader = ClientSqllite.db.ExecuteQuery("select * from DT_SkllDtl where SkillId = '" + _tempPsvid[i] + "'");


                    while (reader.Read())
                    {
                        int psvType = reader.GetInt32(reader.GetOrdinal("SkillType"));
                        Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&&& skillType : " + psvType);
                        if (psvType == 5)
                        {
                            psv_count2++;
                        }
                    }

                }

                // Example: passive skills of types 5, 4, 5 give arrays of length 2 holding the
                // first and third skills' SkillAction values and seats; _hp holds seats, not hit
                // points.
                int[] _hp = new int[psv_count2];
                int[] _psvid = new int[psv_count2];
                int index = 0;

                for (int i = 0; i < psv_count; i++)
                {

                    reader = ClientSqllite.db.ExecuteQuery("select * from DT_SkllDtl where SkillId = '" + _tempPsvid[i] + "'");


                    while (reader.Read())
                    {
                        int psvType = reader.GetInt32(reader.GetOrdinal("SkillType"));


                        if (psvType == 5)
                        {
                            _psvid[index] = reader.GetInt32(reader.GetOrdinal("SkillAction"));
                            _hp[index] = _tempSit[i];

                            index++;
                        }
                    }
                }
                index = 0;
                entityType.PlayPsvSkill(_hp, _psvid);
                entityType.GetFSM().ChangeState(PsvSkillMgr_Ing.Instance());
            }
           
            // Returns true for any value of _BehaObj; a value other than 4 or 5 plays nothing and
            // leaves the state unchanged.
            return true;

        }




		return base.OnMessage( entityType, telegram );
	}
	

}
