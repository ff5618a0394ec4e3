using UnityEngine;

public class ItemSave : BaseGameEntity
{
}
