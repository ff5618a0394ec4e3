/// <summary>
/// 音效信息（CreateName使用）。界面刷新实体3001把收到的值当作全局MUSIC播放
/// </summary>
public class AudioInfo
{
    //UpdataeGameAudio(AudioInfo.MUSIC)的参数，值即全局MUSIC的值
    public enum MUSIC
    {
    }

    public enum SoundMusic
    {
        /// <summary>
        /// The number is taken from the global MUSIC.NORMAL_BUTTON, so casting this back to MUSIC
        /// plays that same sound.
        /// </summary>
        Hit_the_BG_1 = (int)global::MUSIC.NORMAL_BUTTON,    //CreateName的按钮代理："播放按钮点击背景音乐"
    }
}
