/*
 * Builds an animated label box. Start loads three materials and creates a hidden text child plus
 * five SimpleSprite pieces named up, down, label, left and right. Each Update widens the top,
 * bottom and label pieces and moves the side pieces outward until set limits are passed, then
 * shows the text. SetSpriteText sets that text and restarts a 2.5 second timer. When it runs out,
 * AutoDestroy removes the text from DialogueModel.textList and destroys the box.
 */
using UnityEngine;

public class example : MonoBehaviour
{
    private float widthUpDown;
    private float positionX;
    private SimpleSprite simpleSprite;
    private SpriteText text;
    private Material updown;
    private Material leftright;
    private Material label;
    private string spriteString;
    private float size;
     //生成框   

    // Use thisfor initialization  
    void Start()
    {
        updown = (Material)Resources.Load("line");
        leftright = (Material)Resources.Load("fly");
        label = (Material)Resources.Load("label_BG");
 
        GameObject textObject = (GameObject)Instantiate(Resources.Load("Text"), new Vector3(0, 0, -199.6f), Quaternion.identity);
        text = textObject.GetComponent<SpriteText>();
        text.transform.parent = transform;
        // The simpleSprite field is reused for each piece. Update finds the pieces by name among
        // this box's children, so each box only touches its own pieces.
        simpleSprite = SimpleSprite.Create("up", new Vector3(0, 32, -196f));
        // widthUpDown and positionX are still 0 here, so every piece starts collapsed at the
        // centre and Update opens the box.
        simpleSprite.Setup(widthUpDown, 32, new Vector2(0, 0), new Vector2(512, 32), updown);
        simpleSprite.transform.parent = transform;
        simpleSprite = SimpleSprite.Create("down", new Vector3(0, -32, -196f));
        simpleSprite.Setup(widthUpDown, -32, new Vector2(0, 0), new Vector2(512, 32), updown);
        simpleSprite.transform.parent = transform;
        simpleSprite = SimpleSprite.Create("label", new Vector3(0, 32 * 0, -196f));
        simpleSprite.Setup(widthUpDown, 64, new Vector2(0, 0), new Vector2(512, 64), label);
        simpleSprite.transform.parent = transform;
        simpleSprite = SimpleSprite.Create("left", new Vector3(-positionX, 0f, -196f));
        simpleSprite.transform.rotation =new Quaternion(0,180,0,0);
        simpleSprite.Setup(96, 32*2, new Vector2(0, 0), new Vector2(128, 64), leftright);
        simpleSprite.transform.parent = transform;
        simpleSprite = SimpleSprite.Create("right", new Vector3(positionX, 0f, -196f));
        simpleSprite.Setup(96, 32 * 2, new Vector2(0, 0), new Vector2(128, 64), leftright);
        simpleSprite.transform.parent = transform;
      
        text.enabled = false;

    }
    void Update()
    {
        //设置宽度和位置
        if (widthUpDown <= 384)
        {
            SimpleSprite obj1 = transform.Find("up").GetComponent<SimpleSprite>();
            SimpleSprite obj2 = transform.Find("down").GetComponent<SimpleSprite>();
            SimpleSprite obj3 = transform.Find("label").GetComponent<SimpleSprite>();
            obj1.SetSize(widthUpDown, 32);
            obj2.SetSize(widthUpDown, 32);
            obj3.SetSize(widthUpDown, 64);
            widthUpDown = widthUpDown + 60;
        }
        // Positions 0, 52, 104 and 156 are applied; positionX then reads 208, which is past the
        // limit of 190.
        if (positionX <= 190)
        {
            SimpleSprite obj1 = transform.Find("left").GetComponent<SimpleSprite>();
            SimpleSprite obj2 = transform.Find("right").GetComponent<SimpleSprite>();
            // These lines set world positions, not positions relative to this box.
            obj1.transform.position = new Vector3(-positionX, 0, -196f);
            obj2.transform.position = new Vector3(positionX, 0, -196f);
            positionX = positionX + 52;
        }
        // This is true only after both blocks above have stopped, e.g. at 420 and 208.
        if (widthUpDown>=384&&positionX>=190)
        {
            text.enabled = true;
            if (text.Text != spriteString)
            {
                text.Text = spriteString;
            }
        }
       
    }
    public void SetSpriteText(string str)
    {
        // Cancelling first means each call restarts the 2.5 second countdown, so new text keeps
        // the box alive longer.
        CancelInvoke("AutoDestroy");
        Invoke("AutoDestroy", 2.5f);
        spriteString = str;
    }
    //自动销毁
    public void AutoDestroy()
    {
        // Takes entries equal to spriteString out of the static list that DialogueModel keeps.
        for (int i = 0; i < DialogueModel.textList.Count; i++) 
        {
            string ss = (string)DialogueModel.textList[i];
            if (ss == spriteString) 
            {
                DialogueModel.textList.RemoveAt(i);
            }
        }
        CancelInvoke("AutoDestroy");
        Destroy(gameObject);
    }

}
