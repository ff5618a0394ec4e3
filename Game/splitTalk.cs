/*
 * Exposes a component through a static reference, returns strings unchanged and quits the
 * application.
 */
using UnityEngine;

public class splitTalk : MonoBehaviour
{
    string[] talkInfo;
    string text;
    public static splitTalk _instance;
    // Use this for initialization
    private void Awake()
    {
        // A later Awake overwrites this reference.
        _instance = this;
    }
    void Start()
    {

    }

    public string SplictTalk(string str)
    {
        return str;
    }

    public void GameQuit()
    {
        Application.Quit();
    }
}
