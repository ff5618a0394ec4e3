using UnityEngine;

public class FoodBuy : BaseGameEntity
{
}
