/*
 * Builds scroll list rows from a text prefab. iniScrollList clones the prefab and puts the trimmed
 * string into its child SpriteText. It then estimates the wrapped height, raises the text by half
 * of it, sizes the item, appends it and scrolls to the start. ContiNatItems holds the text array
 * and line count that SetContinatMul reads.
 */
using UnityEngine;

public class ContiNatItems : MonoBehaviour
{
    public SpriteText[] spriteTexts;
    public int ContiNatLength = 0;

    public void SetTextColor(int i)
    {
    }
}

public class SetContinat : MonoBehaviour
{
    public UIScrollList list;
    public int SelectedCount = 0;
    public GameObject text;

    void Start()
    {

    }
    public void clearList()
    {
        list.ClearList(true);
    }
    public void clearListFalse()
    {
        list.ClearList(false);
    }
    public void iniScrollList(string gjd)
    {
        GameObject tem = null;
        tem = (GameObject)GameObject.Instantiate(text, Vector3.zero, Quaternion.identity);
        UIListItem Com = null;
        Com = tem.GetComponent<UIListItem>();

        SpriteText Text = Com.GetComponentInChildren<SpriteText>();
        Text.Text = gjd.Trim();
        float hight = 0;
        // The ternary binds as size > 1 ? size : spacing. For example, 40 characters at size 10
        // with maxWidth 200 give 40*10/200*10 = 20.
        hight = Text.Text.Length*Text.characterSize/Text.maxWidth * Mathf.RoundToInt(Text.characterSize > 1 ? Text.characterSize : 0 + Text.characterSpacing);
        Debug.Log("高度 " + hight +" sizi "+Text.Text.Length* Text.characterSize / Text.maxWidth);
        Text.transform.position = new Vector3(Text.transform.position.x, Text.transform.position.y + hight / 2, Text.transform.position.z);
        // With spacing 0, that example sizes the item 202 by 30, which is the estimated height
        // plus one rounded line.
        Com.Setup(Text.maxWidth + 2, Mathf.Abs(hight) + Mathf.RoundToInt(Text.characterSize + Text.characterSpacing));
        list.AddItem(Com);
        list.ScrollListTo(0);
    }
}
