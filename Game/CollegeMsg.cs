/// <summary>
/// 学院（实体20）收到的服务器子命令，College_Global处理。来源中没有数字，只需互不相同
/// </summary>
public enum CollegeMsg
{
    eMsgSkillInfo = 100,            //一个已学技能 CMD_GR_SkillInfo（请求1的回复，逐个）
    eMsgSkillInfoEnd = 101,         //已装备的技能 CMD_GR_SkillInfoEnd，技能信息结束
    eMsgTalentInfo = 102,           //天赋信息 CMD_GR_TalentlInfo（请求3）
    eMsgSkillLearnSucess = 103,     //学会的技能 CMD_GR_SkillInfo（请求2）
    eMsgTalentLearnSucess = 104,    //天赋学习成功（请求4）
    eMsgZhuanShuLearnSucess = 105,  //学会的专属技能 CMD_GR_SkillInfo（请求5）
    eMsgSkillChangeSucess = 106,    //技能更换成功（请求6）
    eMsgSkillCleanSucess = 107,     //一键清除成功（请求7）
    /// <summary>
    /// The 1 or 2 error code travels inside the CMD_GR_CollegeError payload, not in this message
    /// number.
    /// </summary>
    eMsgError = 108,                //请求失败 CMD_GR_CollegeError：1 银币不足，2 金币不足（数字是选定的）
}
