/// <summary>
/// 音效。UpdataViewItem只为前五个播放声音，其余的名字是它们的别名
/// </summary>
public enum MUSIC
{
    NORMAL_BUTTON = 0,
    GET_TASK_RESULT = 1,
    GOLD_AND_EQUIP = 2,
    USER_LEVEL_UP = 3,
    ENTER_WORLD = 4,

    //按钮
    BUTTON_ENTER = NORMAL_BUTTON,
    MUSIC24000 = NORMAL_BUTTON,
}
