using UnityEngine;

public class TaskInfo : BaseGameEntity
{
}
