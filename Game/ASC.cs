/*
 * Pulses the SimpleSprite's alpha. StartSS resets it to 1 and schedules a 0.01 step every 0.01 s,
 * so it falls to 0.3, rises back to 1 and repeats, until StopSS cancels it. Start must run first
 * to fetch the sprite.
 */
using UnityEngine;

public class ASC : MonoBehaviour {

    private float colorA;

    private bool _bool;

    private SimpleSprite ss;

    void Start()
    {
        ss = transform.GetComponent<SimpleSprite>();
    }

    public void StartSS()
    {
        colorA = 1.0f;
        InvokeRepeating("aaaaaaaaaaaa", 0.0f, 0.01f);
    }

    public void StopSS()
    {
        CancelInvoke("aaaaaaaaaaaa");

    }
    void aaaaaaaaaaaa()
    {
        if (colorA >= 1.0f)
        {
            _bool = true;
        }
        else if (colorA <= 0.3f)
        {
            _bool = false;
        }
        if (_bool)
        {
            colorA -= 0.01f;
        }
        else
        {
            colorA += 0.01f;
        }
        ss.SetColor(new Color(ss.color.r,ss.color.g,ss.color.b,colorA));
    }
}
