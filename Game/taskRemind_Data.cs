/*
 * Plain record of one task: its id, count, type and state flag.
 */
using UnityEngine;
public class taskRemind  {
    public int taskId;
    public int taskNum;
    public taskRemindType taskType;
    public bool taskState;
}
