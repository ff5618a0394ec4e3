/*
 * Types textCache out one character at a time into two SpriteTexts, each starting with its own
 * colour tag, and can play a sound for each character. It destroys its GameObject after the last
 * character. Start waits 0.5 seconds, then runs the typing coroutine with waitTime between
 * characters.
 */
using UnityEngine;
using System.Collections;

public class SpriteTextEffect : MonoBehaviour {

    public SpriteText TouchText;

    public AudioClip effAudio;//音效
    public AudioSource effAudioSource;
    public bool isAudio;
    public float waitTime;//打字机效果间隔
    public SpriteText spriteText;
    public SpriteText spriteText1;

    public string textCache;
    [HideInInspector]
    public int currChar;

    // Use this for initialization
    void Start()
    {

        spriteText.Text = "[#542f03]\b\b";
        spriteText1.Text = "[#fffbed]"+"\b\b";

        StartCoroutine(initTextEffect());
        
    }
    public IEnumerator initTextEffect() 
    {
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(runTextEffect());
    }

    public IEnumerator runTextEffect()
    {

        // An empty textCache types nothing and never destroys the object.
        foreach (char c in textCache.ToCharArray())
        {
            //对话框内容出现
            spriteText.Text += c;
            spriteText1.Text += c;
            //音效打击字幕效果
            if (isAudio)
            {
                 effAudioSource.PlayOneShot(effAudio);
            }

            currChar++;
            // With "abc", for example, currChar becomes 3 on 'c'; 3 > 2, so the object is
            // destroyed.
            if (currChar > textCache.ToCharArray().Length-1)
            {

                Destroy(this.gameObject);
            }
            yield return new WaitForSeconds(waitTime);
        }
    }
}
