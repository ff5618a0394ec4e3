/*
 * Plays looping background music and overlapping effect sounds through two AudioSources, loading
 * each clip by name from Resources folders. Awake stores the component in the static m_instance,
 * and callers reach it through that field once the object has woken. Each play call reads its
 * volume from GameSetting when it starts, and a volume of zero skips that call. StopMusicSound and
 * PauseMusicSound act on both sources together.
 */
using UnityEngine;

public class PlaySounds : MonoBehaviour {
    public static PlaySounds m_instance;
    public AudioSource audio_Bg;//播放背景声
    /// <summary>
    /// 技能为audio_skills；被动为audio_skills，buff特效为audio_buff
    /// </summary>
    public AudioSource audio_skills_psvs_buffs;
    /// <summary>
    /// 背景音
    /// </summary>
    public string[] audioBgs = new string[] { "fight_1", "fight_2", "fight_3" };//背景声
    /// <summary>
    /// _tempIndex picks a name from audioBgs, so index 1 with the default array loads
    /// "_music_sound/gameMusic/fight_2"; any index outside 0 to 2 throws IndexOutOfRangeException.
    /// </summary>
    public void PlayBg(int _tempIndex) {
        // With music volume at zero, the method returns before loading, so whatever audio_Bg
        // already holds is left untouched.
        if (GameSetting.musicValumn == 0)
            return;

        AudioClip ac = Resources.Load("_music_sound/gameMusic/" + 
            audioBgs[_tempIndex]) as AudioClip;//背景声
        audio_Bg.clip = ac;//播放背景声
        audio_Bg.volume = GameSetting.musicValumn;
        audio_Bg.Play();
        audio_Bg.loop = true;
    }
    /// <summary>
    /// 播放技能和被动技能，buff等声音
    /// </summary>
    /// <param name="soundNameString">音频文件名</param>
    public void PlayOther(string soundNameString) {
        if (GameSetting.effectValumn == 0)
            return;

        AudioClip _acdd = Resources.Load("_music_sound/otherSounds/"
                            + soundNameString) as AudioClip;
        audio_skills_psvs_buffs.volume = GameSetting.effectValumn;
        // PlayOneShot lets several effect clips overlap on one source, and the volume set just
        // above scales all of them.
        audio_skills_psvs_buffs.PlayOneShot(_acdd);
    }
    /// <summary>
    /// 播放技能和被动技能，buff等声音
    /// </summary>
    /// <param name="_indexString">音频文件名</param>
    public void PlaySkillSound(string _indexString)
    {
        if (GameSetting.effectValumn == 0)
            return;

        // This differs from PlayOther only in the Resources folder the clip is loaded from.
        AudioClip _acdd = Resources.Load("_music_sound/skillSounds/" 
                            + _indexString) as AudioClip;
        audio_skills_psvs_buffs.volume = GameSetting.effectValumn;
        audio_skills_psvs_buffs.PlayOneShot(_acdd);
    }
    /// <summary>
    /// 中断播放
    /// </summary>
    public void StopMusicSound() {
        audio_Bg.Stop();
        audio_skills_psvs_buffs.Stop();
    }
    public void PauseMusicSound()
    {
        audio_Bg.Pause();
        audio_skills_psvs_buffs.Pause();
    }
    void Awake() {
        // If more than one PlaySounds wakes, the last one to run Awake is the one stored here.
        m_instance = this;
    }
}
