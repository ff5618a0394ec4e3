/*
 * Fills a multi-text prefab for a scroll list. initMulTexts clones _mulTexts and copies each entry
 * of text into its SpriteTexts. It derives a height from character counts and the first text's
 * size, lifts every text by half of it and adds the clone to _conScrollist. text needs at least
 * one entry per SpriteText.
 */
using UnityEngine;

public class SetContinatMul : MonoBehaviour
{

    public GameObject _mulTexts;
    public GameObject _singleText;
    public UIScrollList _conScrollist;

    void Start()
    {

    }

    public void clearList()
    {
        _conScrollist.ClearList(true);
    }
    public void clearListFalse()
    {
        _conScrollist.ClearList(false);
    }
    public void initMulTexts(string[] text, int[] colors)
    {
        GameObject tem = (GameObject)GameObject.Instantiate(_mulTexts, Vector3.zero, Quaternion.identity);
        ContiNatItems items = tem.GetComponent<ContiNatItems>();
        int length = items.ContiNatLength;
        float hightV = length * items.spriteTexts[0].characterSize;
        int l = 0;
        for (int i = 0; i < items.spriteTexts.Length; i++)
        {
            // Reads each length before text[i] replaces it, so l counts the prefab's existing
            // strings.
            l += items.spriteTexts[i].Text.Length;
            items.spriteTexts[i].Text = text[i];
            // colors is only null-checked, and SetTextColor receives the index rather than a
            // colour.
            if (colors != null)
                items.SetTextColor(i);
        }
        float hight = 0;
        // For example, existing lengths totalling 30 with size 10 and ContiNatLength 5 give hightV
        // 50 and 30*10/50*10 = 60, so each text rises 30. A ContiNatLength of 0 makes this
        // division non-finite.
        hight = l * items.spriteTexts[0].characterSize/hightV * Mathf.RoundToInt(items.spriteTexts[0].characterSize > 1 ? items.spriteTexts[0].characterSize : 0 + items.spriteTexts[0].characterSpacing);
        for (int i = 0; i < items.spriteTexts.Length; i++)
        {
            items.spriteTexts[i].transform.position = new Vector3(items.spriteTexts[i].transform.position.x, items.spriteTexts[i].transform.position.y + hight / 2, items.spriteTexts[i].transform.position.z);
        }
        _conScrollist.AddItem(tem);
    }
    public void initSingleText(string text)
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
