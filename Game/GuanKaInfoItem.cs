/*
 * Wraps one SpriteText so callers can set its text, swap or tint its material, and add a color
 * tag.
 */
using UnityEngine;

public class GuanKaInfoItem : MonoBehaviour
{
    public SpriteText _rightText;

    public void SetTextInfo(string _info)
    {
        _rightText.Text = _info;
    }
    public void SetMaterial(Material _m_color)
    {
        _rightText.renderer.material = _m_color;
    }
    public void SetMaterial(Color _m_color)
    {
        _rightText.renderer.material.color = _m_color;
    }
    public void SetTextColor(string _s)
    {
        // Wraps whatever text is there already, so calling this twice nests two tags.
        _rightText.Text = _s + _rightText.Text + "[#]";
    }



}
