/*
 * Scene audio player that publishes itself through a static reference set in Awake. Start begins
 * the looping fire sound and the first music track. Update then watches the music source: once
 * that track ends and music has not been stopped, it switches to the second track and loops it.
 * StopMusicSound silences all three sources and blocks that switch.
 */
using UnityEngine;

public class SimulateAudio : MonoBehaviour {
	public static SimulateAudio m_instance;
	public AudioSource audio_fire;
	public AudioSource audio_music_1_2;
	public AudioSource audio_skills_psvs_buffs;
	private bool musicStopped = false;
	public string[] audioBgs = new string[]
	{
		"simulate_fire",
		"simulate_music1",
		"simulate_music2"
	};
	public SimulateAudio()
	{

	}
	void Awake()
	{
		m_instance = this;
	}
	// Use this for initialization
	void Start () {
		PlayFire();
		PlayMusic_1_2(1);
	}
	

	// Update is called once per frame
	void Update () {
		if(!musicStopped && !audio_music_1_2.isPlaying)
		{
			PlayMusic_1_2(2);
			audio_music_1_2.loop = true;
		}
	}
	public void PlayFire()
	{
		AudioClip _tempa = Resources.Load("_music_sound/otherSounds/" + audioBgs[0]) as AudioClip;
		audio_fire.clip = _tempa;
		audio_fire.Play();
		audio_fire.loop = true;
	}
	public void PlayMusic_1_2(int _index)
	{
		AudioClip _tempa = Resources.Load("_music_sound/otherSounds/" + audioBgs[_index]) as AudioClip;
		audio_music_1_2.clip = _tempa;
		musicStopped = false;
		audio_music_1_2.Play();
	}
	public void PlaySkillSound(string _indexString)
	{
		AudioClip _tempc = Resources.Load("_music_sound/skillSounds/" + _indexString) as AudioClip;
		audio_skills_psvs_buffs.PlayOneShot(_tempc);
	}
	public void StopMusicSound()
	{
		audio_fire.Stop();
		// Set before stopping so that Update does not treat the stopped source as a finished track
		// and restart it.
		musicStopped = true;
		audio_music_1_2.Stop();
		audio_skills_psvs_buffs.Stop();
	}
}
