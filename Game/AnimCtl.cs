/*
 * Runs a debug panel of four buttons that spawn a sprite prefab, stretch the background
 * vertically, move a frame sprite, or do all of these as one timed sequence. The combined button
 * sets bgScale, the frame position and isClickStart, which Update then reads each frame. Update
 * shrinks the background's y scale back down while sliding the frame upward, and spawns the prefab
 * once both have finished. endPoint is overwritten with the frame's position before the frame
 * jumps to startPoint, so the slide returns it to where it was.
 */
using UnityEngine;

public class AnimCtl : MonoBehaviour {
    public GameObject spritePrefab;
    private GameObject objSprite;

    public SimpleSprite bg;
    public float bgScale;
    private bool bgContrl;

    public SimpleSprite bg_frame;
    public Transform startPoint;
    public Transform endPoint;

    private bool isBG;
    private bool isBg_Frame;
    private bool isClickStart;

    void OnGUI()
    {
        if (GUI.Button(new Rect(100, 100, 100, 30), "fight start"))
        {
            objSprite = Instantiate(spritePrefab) as GameObject;
        }
        if (GUI.Button(new Rect(100, 150, 100, 30), "bg scale"))
        {
            // At 0.1 per second in Update, shrinking from 1.25 to 1.01 takes about 2.4 seconds.
            bgScale = 1.25f;
            bg.transform.localScale = new Vector3(bg.transform.localScale.x, bgScale, bg.transform.localScale.z);
        }

        if (GUI.Button(new Rect(100, 200, 100, 30), "bg_frame move"))
        {
           // Saves the frame's current place as the target first, so the later slide ends where it
           // began.
           endPoint.position = bg_frame.transform.position;
           bg_frame.transform.position = startPoint.position;
        }

        if (GUI.Button(new Rect(100, 250, 100, 30), "allAnim"))
        {
            bgScale = 1.25f;
            bg.transform.localScale = new Vector3(bg.transform.localScale.x, bgScale, bg.transform.localScale.z);
            endPoint.position = bg_frame.transform.position;
            bg_frame.transform.position = startPoint.position;
            isClickStart = true;
        }
    }

    void Update()
    {
        if (isClickStart)
        {
            // The last step can dip just under 1.01, and the scale is not snapped to an exact
            // value.
            if (bgScale > 1.01f)
            {
                bgScale -= Time.deltaTime * 0.1f;
                bg.transform.localScale = new Vector3(bg.transform.localScale.x, bgScale, bg.transform.localScale.z);
            }
            else
            {
                isBG = true;
            }
            // The frame stops on the first frame at or past the target's y, so it can overshoot by
            // up to one step of 27.5 units per second.
            if (bg_frame.transform.position.y < endPoint.position.y)
            {
                bg_frame.transform.Translate(Vector3.up * Time.deltaTime * 27.5f);
            }
            else
            {
                isBg_Frame = true;
            }

            // The two parts finish on their own schedules, and the prefab spawns only when both
            // have finished. Clearing all three flags means the prefab spawns once per button
            // press.
            if (isBg_Frame && isBG && isClickStart)
            {
                Debug.Log("*************************");
                isBG = false;
                isBg_Frame = false;
                isClickStart = false;
                objSprite = Instantiate(spritePrefab) as GameObject;
            }
        }
    }
}
