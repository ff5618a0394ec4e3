/// <summary>
/// 建筑界面的音效，是MUSIC的别名
/// </summary>
public enum M
{
    //建筑按钮
    GAME = (int)MUSIC.NORMAL_BUTTON,
    //打开世界地图，ViewWorldUpdate前一行就是CityAudioMgr.OpenWorld
    WORLD_MAP = (int)MUSIC.ENTER_WORLD,
}
