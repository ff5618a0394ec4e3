/*
 * Shows a skill icon chosen by skill id, or hides it by turning the renderer off.
 */
using UnityEngine;

public class EquipSkillItem : MonoBehaviour
{

    public SimpleSprite _sprite;

    public void SetSpriteActive(int _skill_id)
    {
        // Integer division drops the last two digits, so id 12345 loads icon 123.
        Texture2D newTexture = Resources.Load("_View_JiNeng/_JiNeng_icon/_Warior/" + (_skill_id / 100)) as Texture2D;

        this._sprite.renderer.enabled = true;

        this._sprite.renderer.material.mainTexture = newTexture;
    }

    public void SetSpriteUnActive()
    {
        this._sprite.renderer.enabled = false;
    }


}
