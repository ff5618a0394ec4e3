/// <summary>
/// 修炼音效，按MUSIC播放
/// </summary>
public enum MUSIC3
{
    英雄升级 = (int)MUSIC.USER_LEVEL_UP,     //Training_State：英雄升级时播放
}
