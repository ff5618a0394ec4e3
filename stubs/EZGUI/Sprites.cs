// Stand-in for the EZ GUI plug-in: sprites (SpriteRoot, SimpleSprite, PackedSprite) and SpriteText.
// Nothing is drawn: a sprite keeps its size, colour, texture and hidden state, a text keeps its string; hiding
// either turns its renderer off.
using UnityEngine;

/// <summary>Base of every sprite and control: size, colour and the hidden flag.</summary>
[RequireComponent(typeof(MeshRenderer))]
public class SpriteRoot : MonoBehaviour
{
    public float width, height;
    public Color color = Color.white;
    bool hidden;

    public Color Color { get { return color; } set { SetColor(value); } }
    public void SetColor(Color c) { color = c; }
    /// <summary>A hidden sprite's renderer is off.</summary>
    public void Hide(bool tf) { hidden = tf; Rend().enabled = !tf; }
    public bool IsHidden() { return hidden; }
    public void SetSize(float w, float h) { width = w; height = h; }
    public void Setup(float w, float h) { SetSize(w, h); }
    public void SetMaterial(Material m) { Rend().material = m; }
    /// <summary>Takes another sprite's size, colour, material and hidden state.</summary>
    public virtual void Copy(SpriteRoot s)
    {
        SetSize(s.width, s.height);
        color = s.color;
        Rend().material = s.Rend().material;
        Hide(s.hidden);
    }

    // The real sprites require a renderer (RequireComponent above); Rend() makes one where it is missing.
    void Awake() { Rend(); }
    protected Renderer Rend() { return GetComponent<Renderer>() ?? gameObject.AddComponent<MeshRenderer>(); }
}

public class SimpleSprite : SpriteRoot
{
    public Vector2 lowerLeftPixel, pixelDimensions;

    public static SimpleSprite Create(string name, Vector3 pos)
    {
        GameObject go = new GameObject(name);
        go.transform.position = pos;
        return go.AddComponent<SimpleSprite>();
    }
    public void Setup(float w, float h, Vector2 lowerleftPixel, Vector2 pixeldimensions)
    {
        SetSize(w, h);
        lowerLeftPixel = lowerleftPixel;
        pixelDimensions = pixeldimensions;
    }
    public void Setup(float w, float h, Vector2 lowerleftPixel, Vector2 pixeldimensions, Material material)
    {
        Setup(w, h, lowerleftPixel, pixeldimensions);
        Rend().material = material;
    }
    public void SetTexture(Texture2D tex) { Rend().material.mainTexture = tex; }
    /// <summary>Nothing is drawn, so there are no texture coordinates to work out from the pixel rectangle.</summary>
    public void CalcPixelToUV() { }
    public override void Copy(SpriteRoot s)
    {
        base.Copy(s);
        if (s is SimpleSprite ss) { lowerLeftPixel = ss.lowerLeftPixel; pixelDimensions = ss.pixelDimensions; }
    }
}

/// <summary>A sprite with named frame animations: it keeps which one plays until it is stopped.</summary>
public class PackedSprite : SpriteRoot
{
    string playing;
    public void PlayAnim(string name) { playing = name; }
    /// <summary>Plays an animation by its place in the sprite's list of animations.</summary>
    public void PlayAnim(int index) { PlayAnim(index.ToString()); }
    public void StopAnim() { playing = null; }
    public bool IsAnimating() { return playing != null; }
}

[RequireComponent(typeof(MeshRenderer))]
public class SpriteText : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
    public float characterSize = 1f, characterSpacing = 1f, maxWidth;

    public string Text { get { return text; } set { text = value ?? ""; } }
    /// <summary>A hidden text's renderer is off.</summary>
    public void Hide(bool tf) { Rend().enabled = !tf; }
    public void SetCharacterSize(float size) { characterSize = size; }
    public Color Color { get { return color; } set { SetColor(value); } }
    public void SetColor(Color c) { color = c; }
    /// <summary>Width of a string in this text's size: every character is one characterSize wide, times the spacing.</summary>
    public float GetWidth(string s) { return s.Length * characterSize * characterSpacing; }

    void Awake() { Rend(); }
    Renderer Rend() { return GetComponent<Renderer>() ?? gameObject.AddComponent<MeshRenderer>(); }
}
