/*
 * Shows a talent icon chosen from the player's occupation byte and a college index, in either a
 * normal or a grey colour. Start assigns a default texture. SetActiveSprite and SetUnActiveSprite
 * derive the texture number in the same way and differ only in the colour they pass to
 * changeColor. When the occupation is 0, both set methods return without changing anything, and
 * OnEnable and OnDisable hide the sprite.
 */
using UnityEngine;

public class SetCollegeSprite : MonoBehaviour {

    public SimpleSprite _collegeSprite;

    Color color;
    public void Start()
    {
        Texture2D tex = (Texture2D)Resources.Load("_View_LiaoTian/1616");
        _collegeSprite.renderer.material.mainTexture = tex;
    }
    /// <summary>
    /// Passing isAlpha as true gives the grey tint that SetUnActiveSprite uses.
    /// </summary>
    public void changeColor(bool isAlpha)
    {
        if (isAlpha)
        {
            _collegeSprite.Color = Color.grey;
        }
        else
        {
            _collegeSprite.Color = new Color(154, 154, 154, 1);
        }

    }
    public void SetActiveSprite(int collegeId)
    {

        byte occId = GameDatas.tServerUserData.c_gr_l.cbOccupation; 
        if (occId == 0)
        {
            return;
        }
        _collegeSprite.Hide(false);
        // Each occupation owns a block of five texture numbers. For example, occupation 2 with
        // collegeId 3 gives (2-1)*5+1+3 = 9.
        int k = ((int)occId - 1) * 5 + 1 + collegeId;
        changeColor(false);
        Debug.Log("读取图片 "+k);
        Texture2D tex = (Texture2D)Resources.Load("_View_TianFu/Talent/" + k) as Texture2D;
        _collegeSprite.renderer.material.mainTexture = tex;
    }

    public void SetUnActiveSprite(int collegeId)
    {

        byte occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        if (occId == 0)
        {
            return;
        }
        _collegeSprite.Hide(false);
        int k = ((int)occId - 1) * 5 + 1 + collegeId;
        changeColor(true);
        Debug.Log("读取图片 " + k);
        Texture2D tex = (Texture2D)Resources.Load("_View_TianFu/Talent/" + k) as Texture2D;
        _collegeSprite.renderer.material.mainTexture = tex;
    }
    void OnEnable()
    {
        byte occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        if (occId == 0)
        {
            _collegeSprite.Hide(true);
        }
        else
        {
            _collegeSprite.Hide(false);
        }
    }
    void OnDisable()
    {
        byte occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        if (occId == 0)
        {
            _collegeSprite.Hide(true);
        }
        else
        {
            _collegeSprite.Hide(false);
        }
    }
}
