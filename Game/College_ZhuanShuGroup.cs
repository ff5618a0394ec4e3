/*
 * Shows the College's exclusive skills in groups of three radio buttons and handles a selection.
 * SetGroupSprite reads _tlist as a flat list in which group index owns entries index*3 to
 * index*3+2, each an {id, level} pair, and stores that pair on its button. ZhuanShuGroupDelegate
 * reads the pair back, fills the pending learn request and the attribute view, and hides the learn
 * controls when a skill of the same series is already known.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 学院：专属技能的按钮组
/// </summary>
public partial class College
{
    /// <summary>
    /// 把_tlist里第index组的3个专属技能（{SkillId, SkillLevel}）放到这一组按钮上：图标，点击选择
    /// </summary>
    public void SetGroupSprite(UIRadioBtn[] btn, int index)
    {
        for (int i = 0; i < btn.Length && i < 3; i++)
        {
            // E.g. index 2 reads entries 6, 7 and 8.
            int[] skill = (int[])_tlist[index * 3 + i];
            ZhuanShuItem item = btn[i].GetComponent<ZhuanShuItem>();
            // 图标文件名是技能ID去掉最后两位，和JiNengAttribute.UpdateSkllImage一样
            item.SetSpriteTexture(skill[0] / 100);
            item.SetButtonData(ZhuanShuGroupDelegate, skill);
        }
    }

    /// <summary>
    /// 选中一个专属技能：记到cmd_gr_skillLearnSz（LearnZhuShuDelegate学习时发送），显示属性；
    /// 这一系的技能已经学过就不显示学习按钮
    /// </summary>
    public void ZhuanShuGroupDelegate(IUIObject obj)
    {
        UIRadioBtn btn = (UIRadioBtn)obj;
        if (!btn.Value)
            return;
        UpdataeGameAudio(MUSIC.UIBTNCLICK);
        CloseRadioBtnSelect(btn);
        int[] skill = (int[])btn.Data;
        cmd_gr_skillLearnSz.dwSkillID = (uint)skill[0];
        cmd_gr_skillLearnSz.dwLevel = (uint)skill[1];
        IsSelectZhuanShu = true;
        _ZhuanShuAttribute.UpdateSkllImage(skill[0]);
        _ZhuanShuAttribute.UpdateSkllAttribute(skill[0], _ZhuAnShuSetContinatMul);

        bool isLearn = false;
        ArrayList _Learn_items = GameDatas.tServerUserData.c_gr_SkillInfo;
        for (int i = 0; _Learn_items != null && i < _Learn_items.Count; i++)
        {
            CMD_GR_SkillInfo cmd_gr_skillinfo = (CMD_GR_SkillInfo)_Learn_items[i];
            // A series match compares IDs with the last two digits dropped: 10305 and 10302 both
            // give 103.
            if (cmd_gr_skillinfo.skillSave.cbId / 100 == skill[0] / 100)
            {
                isLearn = true;
                break;
            }
        }
        _ZsLearingButton.Hide(isLearn);
        _ZsSpriteText.Hide(isLearn);
    }
}
