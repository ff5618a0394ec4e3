using UnityEngine;

public class ActorAttribute : MonoBehaviour
{
    public int actorHp;         //角色Hp
    public int actorMp;         //角色Mp
    public int actorCurrentHp;  //角色当前Hp
    public int actorCurrentMp;  //角色当前Mp
    [HideInInspector]
    public string actorName;    //角色的名字
    [HideInInspector]
    public int actorLevel;      //角色的等级
    [HideInInspector]
    public int actorGoodsLevel; //当前装备表示需要的等级
    [HideInInspector]
    public string actorType;    //表示角色类型(人:Human  怪兽:Monster  宠物:Pet)
    /// <summary>
    /// Appended to actorType to form the animation name prefix, e.g. "Monster" + 122 gives
    /// "Monster122".
    /// </summary>
    [HideInInspector]
    public int actorTypeJB;     //配合类型（成功率120  猴妖122  CBOSS124  神兽123  野兽125）
    /// <summary>
    /// ActorsMgr turns this into a slot: 2 becomes right slot 1, and -3 becomes left slot 2.
    /// </summary>
    [HideInInspector]
    public int actorSit;        //位置(正数右边，负数左边)
    [HideInInspector]
    public int actorId;         //角色ID


}
