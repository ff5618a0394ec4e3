/*
 * Holds a scroll list and an item object in public fields; Start and Update do nothing.
 */
using UnityEngine;
public class CreateViewItem : BaseGameEntity
{
    public UIScrollList Pkg_Item_List;
    public GameObject Pkg_Item;
    void Start()
    {
    }
    void Update()
    {
    }
}
