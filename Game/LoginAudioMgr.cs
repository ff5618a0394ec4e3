/*
 * Plays the login audio source at a volume the caller supplies, setting the volume before playback
 * starts.
 */
using UnityEngine;

public class LoginAudioMgr : MonoBehaviour {

    public AudioSource _loginAudio;
    // Use this for initialization
            
	void Start () {
	
	}

    public void SetLoginAudio(float f) 
    {
        _loginAudio.volume = f;
        _loginAudio.Play();
    }
}
