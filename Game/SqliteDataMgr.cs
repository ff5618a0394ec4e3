/*
 * Reads equipment rows from the DT_EqpmntInf SQLite table into flat object arrays keyed by
 * equipment ID. The caller passes a dictionary of IDs. Only IDs mapped to an empty string array
 * get queried, and each row's columns are appended in a fixed order that readers of the result
 * must index by. Each field is also written to the Unity log as it is read.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using System.Text;

public class SqliteDataMgr : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	
	/// <summary>
	/// Builds a new dictionary and leaves the input untouched. IDs with a non-empty array are left
	/// out of the result, so the output may hold fewer keys than the input. A null array value
	/// throws NullReferenceException at the length check.
	/// </summary>
	public Dictionary<int, object[]> TBL_DT_EqpmntInf(Dictionary<int, string[]> tbl)
	{
        Dictionary<int, object[]> result = new Dictionary<int, object[]>();
        foreach (var TbL in tbl)
        {
            // The string array's contents are never read; only whether it is empty matters.
            string[] d = TbL.Value;
            if (d.Length == 0)
            {
                List<object> list = new List<object>();
                object[] info = null;
                // The key is appended into the SQL text as a number, and the using block disposes
                // the reader even if a column read throws.
                using (SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("Select * FROM DT_EqpmntInf WHERE ID =" +TbL.Key))
                {
                    // Every row the query returns is appended to the same list, so two matching
                    // rows give one array of 100 values rather than two arrays of 50.
                    while (reader.Read())
                    {
                        // Slot 0 holds ID as a boxed int and slot 1 holds Name as a string. Each
                        // value is boxed as the type its getter returns, so a reader must unbox
                        // with the same type; for example, unboxing a boxed byte directly as int
                        // throws InvalidCastException.
                        object ID = reader.GetInt32(reader.GetOrdinal("ID"));
                        list.Add(ID);
                        Debug.Log("id" + ID);
                        object Name = reader.GetString(reader.GetOrdinal("Name"));
                        list.Add(Name);
		                Debug.Log("Name" + Name);
                        // Type, Quality, CharacterLevel and Level fill slots 2 to 5 as boxed
                        // bytes.
                        object Type = reader.GetByte(reader.GetOrdinal("Type"));
                        list.Add(Type);
                        Debug.Log("Type" + Type);
                        object Quality = reader.GetByte(reader.GetOrdinal("Quality"));
                        list.Add(Quality);
                        Debug.Log("Quality" + Quality);

                        object CharacterLevel = reader.GetByte(reader.GetOrdinal("CharacterLevel"));
                        list.Add(CharacterLevel);
                        Debug.Log("CharacterLevel" + CharacterLevel);

                        object Level = reader.GetByte(reader.GetOrdinal("Level"));
                        list.Add(Level);
                        Debug.Log("Level" + Level);
		
                        // ProfessionLimit is added twice, filling slots 6 and 7, so every field
                        // after it sits one index later than its position in this read order.
                        object ProfessionLimit = reader.GetInt32(reader.GetOrdinal("ProfessionLimit"));
                        list.Add(ProfessionLimit);
                        Debug.Log("ProfessionLimit" + ProfessionLimit);

                        list.Add(ProfessionLimit);

                        // The ten trough columns, from PowerTrough through PVPTenacityTrough, fill
                        // slots 8 to 17 as boxed bytes, and Bind fills slot 18.
                        object powerTrough = reader.GetByte(reader.GetOrdinal("PowerTrough"));
                        list.Add(powerTrough);
                        Debug.Log("PowerTrough" + powerTrough);

                        object brainsTrough = reader.GetByte(reader.GetOrdinal("BrainsTrough"));
						list.Add(brainsTrough);
                        Debug.Log("BrainsTrough" + brainsTrough);
                       
                        object criticalTrough= reader.GetByte(reader.GetOrdinal("CriticalTrough"));
						list.Add(criticalTrough);
                        Debug.Log("CriticalTrough" + criticalTrough);

                        object agileTrough= reader.GetByte(reader.GetOrdinal("AgileTrough"));
						list.Add(agileTrough);
                        Debug.Log("AgileTrough" + agileTrough);

                        object hitTrough= reader.GetByte(reader.GetOrdinal("HitTrough"));
						list.Add(hitTrough);
                        Debug.Log("HitTrough" + hitTrough);

                        object armorTrough= reader.GetByte(reader.GetOrdinal("ArmorTrough"));
						list.Add(armorTrough);
                        Debug.Log("ArmorTrough" + armorTrough);

                        object dodgeTrough= reader.GetByte(reader.GetOrdinal("DodgeTrough"));
						list.Add(dodgeTrough);
                        Debug.Log("DodgeTrough" + dodgeTrough);

                        object enduranceTrough= reader.GetByte(reader.GetOrdinal("EnduranceTrough"));
						list.Add(enduranceTrough);
                        Debug.Log("EnduranceTrough" + enduranceTrough);

                        object PVPStrenghtTrough= reader.GetByte(reader.GetOrdinal("PVPStrenghtTrough"));
						list.Add(PVPStrenghtTrough);
                        Debug.Log("PVPStrenghtTrough" + PVPStrenghtTrough);

                        object PVPTenacityTrough= reader.GetByte(reader.GetOrdinal("PVPTenacityTrough"));
						list.Add(PVPTenacityTrough);
                        Debug.Log("PVPTenacityTrough" + PVPTenacityTrough);

                        object bind = reader.GetByte(reader.GetOrdinal("Bind"));
						list.Add(bind);
                        Debug.Log("Bind" + bind);

                        // GainCost, SalePrice, Effects and Description fill slots 19 to 22 as
                        // strings, taken as stored with no parsing.
                        object gainCost = reader.GetString(reader.GetOrdinal("GainCost"));
						list.Add(gainCost);
                        Debug.Log("GainCost" + gainCost);

                        object salePrice = reader.GetString(reader.GetOrdinal("SalePrice"));
						list.Add(salePrice);
                        Debug.Log("SalePrice" + salePrice);

                        object effects = reader.GetString(reader.GetOrdinal("Effects"));
						list.Add(effects);
                        Debug.Log("Effects" + effects);

                        object Description = reader.GetString(reader.GetOrdinal("Description"));
						list.Add(Description);
                        Debug.Log("Description" + Description);

                        // Duration starts the int run in slot 23, which goes on through
                        // ProficientIn in slot 47.
                        object duration = reader.GetInt32(reader.GetOrdinal("Duration"));
						list.Add(duration);
                        Debug.Log("Duration" + duration);

                        object minDamage = reader.GetInt32(reader.GetOrdinal("MinDamage"));
						list.Add(minDamage);
                        Debug.Log("MinDamage" + minDamage);
						
                        object maxDamage = reader.GetInt32(reader.GetOrdinal("MaxDamage"));
						list.Add(maxDamage);
                        Debug.Log("MaxDamage" + maxDamage);
						
                        object speed = reader.GetInt32(reader.GetOrdinal("Speed"));
						list.Add(speed);
                        Debug.Log("Speed" + speed);
						
                        // The value stored is the one in the column named in GetOrdinal; the local
                        // variable's name has no effect on the result. For example, slot 27 holds
                        // the Life column and slot 28 the Power column.
                        object vitality= reader.GetInt32(reader.GetOrdinal("Life"));
						list.Add(vitality);
                        Debug.Log("Life" + vitality);
						
                        object strength= reader.GetInt32(reader.GetOrdinal("Power"));
						list.Add(strength);
                        Debug.Log("Power" + strength);
						
                        object typeInjury= reader.GetInt32(reader.GetOrdinal("MethodInjury"));
						list.Add(typeInjury);
                        Debug.Log("MethodInjury" + typeInjury);
						
                        object intellect= reader.GetInt32(reader.GetOrdinal("Intelligence"));
						list.Add(intellect);
                        Debug.Log("Intelligence" + intellect);
						
                        object crit= reader.GetInt32(reader.GetOrdinal("Crit"));
						list.Add(crit);
                        Debug.Log("Crit" + crit);
						
                        object agile= reader.GetInt32(reader.GetOrdinal("Agile"));
						list.Add(agile);
                        Debug.Log("Agile" + agile);
						
                        object hit= reader.GetInt32(reader.GetOrdinal("Hit"));
						list.Add(hit);
                        Debug.Log("Hit" + hit);
						 
                        object armor= reader.GetInt32(reader.GetOrdinal("Armor"));
						list.Add(armor);
                        Debug.Log("Armor" + armor);
						
                        object dodge= reader.GetInt32(reader.GetOrdinal("Dodge"));
						list.Add(dodge);
                        Debug.Log("Dodge" + dodge);
						
                        object endurance= reader.GetInt32(reader.GetOrdinal("Endurance"));
						list.Add(endurance);
                        Debug.Log("Endurance" + endurance);
						
                        object scathe= reader.GetInt32(reader.GetOrdinal("Toughness"));
						list.Add(scathe);
                        Debug.Log("Toughness" + scathe);
						
                        // Slots 38 to 41 hold LceInjury, FireInjury, WindLnjury and ToLnjury, slot
                        // 42 holds Resistance, and slots 43 to 46 hold the four resistance columns
                        // in the order read. GetOrdinal needs each column name exactly as spelled
                        // here.
                        object goldInjury= reader.GetInt32(reader.GetOrdinal("LceInjury"));
						list.Add(goldInjury);
                        Debug.Log("LceInjury" + goldInjury);
						
                        object woodInjury= reader.GetInt32(reader.GetOrdinal("FireInjury"));
						list.Add(woodInjury);
                        Debug.Log("FireInjury" + woodInjury);
						
                        object waterInjury= reader.GetInt32(reader.GetOrdinal("WindLnjury"));
						list.Add(waterInjury);
                        Debug.Log("WindLnjury" + waterInjury);
						
                        object fireInjury= reader.GetInt32(reader.GetOrdinal("ToLnjury"));
						list.Add(fireInjury);
                        Debug.Log("ToLnjury" + fireInjury);
						
                        object soilInjury= reader.GetInt32(reader.GetOrdinal("Resistance"));
						list.Add(soilInjury);
                        Debug.Log("Resistance" + soilInjury);
						
                        object goldResistance= reader.GetInt32(reader.GetOrdinal("LceResistance"));
						list.Add(goldResistance);
                        Debug.Log("LceResistance" + goldResistance);
						
                        object woodResistance= reader.GetInt32(reader.GetOrdinal("FireResistance"));
						list.Add(woodResistance);
                        Debug.Log("FireResistance" + woodResistance);
						
                        object waterResistance= reader.GetInt32(reader.GetOrdinal("WindResistance"));
						list.Add(waterResistance);
                        Debug.Log("WindResistance" + waterResistance);
						
                        object fireResistance = reader.GetInt32(reader.GetOrdinal("ToResistance"));
						list.Add(fireResistance);
                        Debug.Log("ToResistance" + fireResistance);

                        object proficientIn = reader.GetInt32(reader.GetOrdinal("ProficientIn"));
						list.Add(proficientIn);
                        Debug.Log("ProficientIn" + proficientIn);

                        // Addition and Explain close each row as strings in slots 48 and 49, for
                        // 50 values per row.
                        object addition = reader.GetString(reader.GetOrdinal("Addition"));
						list.Add(addition);
                        Debug.Log("Addition" + addition);

                        object explain = reader.GetString(reader.GetOrdinal("Explain"));
						list.Add(explain);
                        Debug.Log("Explain" + explain);
                    }
                    // Runs after the loop even when no row matched, so a missing ID still yields
                    // an empty array rather than null.
                    info = list.ToArray();
                }
                // Keys come from a dictionary, so each one is added at most once and Add cannot
                // hit a duplicate.
                result.Add(TbL.Key, info);
            }
        }
        return result;
    }

}
