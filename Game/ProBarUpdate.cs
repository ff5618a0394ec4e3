/*
 * Moves a progress bar smoothly toward a target fill each frame. UpdataProcessBar sets the target
 * from two numeric strings, a current and a maximum. It compares the player level cached at Start
 * with the server level to decide whether the bar should restart from empty.
 */
using UnityEngine;

public class ProBarUpdate : MonoBehaviour
{
    public UIProgressBar _proBar;
    bool isSpriteAnim;
    public float animSpeed;
    float leftData;
    float RightData;
    float oldData;
    int level;
	// Use this for initialization
	void Start ()
    {
        level = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
        isSpriteAnim = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
        AnimQueue();
	}
    void AnimQueue()
    {
        if (isSpriteAnim)
        {            
            // Lerp clamps t to 0..1, so each frame closes a fixed share of the remaining gap. With
            // animSpeed 5 at 0.02 s per frame, t is 0.1 and the bar covers 10% of the distance per
            // frame, nearing the target without ever landing on it exactly.
            _proBar.Value = Mathf.Lerp(_proBar.Value, oldData, animSpeed * Time.deltaTime);
        }
    }
    //动画显示中进度条应该显示奖励愿力
    public void UpdataProcessBar(string left, string right, int FixedExp)
    {
        // float.Parse throws on text that isn't a number. A right value of 0 makes the ratio
        // Infinity or NaN.
        leftData = float.Parse(left);
        RightData = float.Parse(right);
        isSpriteAnim = true;
        // Once the cached level reaches 40, the bar is pinned full and the cached level is no
        // longer refreshed.
        if (level >= 40)
        {
            _proBar.Value = 1;
            oldData = 1;
            return;
        }
        else if (level < (int)GameDatas.tServerUserData.c_gr_l.dwLevel)
        {
            // When the level has gone up, the bar snaps to empty and then animates up to the new
            // ratio. For example, left "30" and right "120" give a target of 0.25.
            level = (int)GameDatas.tServerUserData.c_gr_l.dwLevel;
            oldData = 0;
            _proBar.Value = 0;
            oldData = leftData / RightData; 
        }
        else
        {
            oldData = leftData / RightData; 
        }
    }
}
