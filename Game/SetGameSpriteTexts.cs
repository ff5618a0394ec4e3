/*
 * Sets seven SpriteText labels to fixed Chinese captions once, in Start; all seven fields must be
 * assigned before Start runs.
 */
using UnityEngine;

public class SetGameSpriteTexts : MonoBehaviour {

    public SpriteText _EquipText;
    public SpriteText _SellText;
    public SpriteText _GetText;
    public SpriteText _RepairText;
    public SpriteText _LearnZhuanShuText;
    public SpriteText _LearnJiNengText;
    public SpriteText _LearnTianFuText;
	// Use this for initialization
	void Start () {
        //装备
        _EquipText.Text = "升级";
        _SellText.Text = "卖出";
        _GetText.Text = "提取";
        _RepairText.Text = "修理";

        // All three learn labels share one caption.
        _LearnZhuanShuText.Text = "学习";
        _LearnJiNengText.text = "学习";
        _LearnTianFuText.text = "学习";  

	}
	
	
	
}
