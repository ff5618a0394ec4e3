/*
 * Manages item slots. Each slot has a radio button, an icon sprite, an optional countdown label
 * and an entry in times. setSpriteTexture loads an equipment icon and, when time is positive,
 * starts that slot's once-per-second countdown method. The method counts down, clears the label
 * and icon at zero and then stops itself. Update, OnEnable and OnDisable deactivate sprites that
 * have no texture and labels whose count is 0, so clearing a texture is what makes a slot
 * disappear.
 */
using UnityEngine;
using Mono.Data.Sqlite;
public class wupinItem : MonoBehaviour
{
    public UIRadioBtn[] itemButtons;
    public SimpleSprite[] itemSprites;
    public SpriteText[] itemTimes;
    /// <summary>
    /// Remaining seconds for each slot. Index i pairs with itemSprites[i], itemTimes[i] and the
    /// i-th countdown method.
    /// </summary>
    public int[] times = new int[4];
    public void setItemButtonsCloseState(int i)
    {
        itemButtons[i].Value = false;
    }
    /// <summary>
    /// The texture is cleared here, so if isRender is true the next Update deactivates the sprite
    /// again unless a texture is set first.
    /// </summary>
    public void setSpriteRender(int i, bool isRender)
    {
        itemSprites[i].gameObject.SetActiveRecursively(isRender);
        itemSprites[i].renderer.material.mainTexture = null;
        // itemTimes can be shorter than itemSprites, so only slots that have a label are touched.
        if (i < itemTimes.Length)
        {
            itemTimes[i].gameObject.SetActiveRecursively(isRender);
        }

    }
    public void SetSpriteColor(int i, Color color)
    {
        itemSprites[i].SetColor(color);
    }
    public void setSpriteTexture(int i, int itemId, int time)
    {
        SqliteTransaction myTransaction = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("SELECT ImageId FROM DT_EqpmntInf WHERE ID = '" + itemId + "'");
        myTransaction.Commit();
        while (reader.Read())
        {
            int image_id = reader.GetInt32(reader.GetOrdinal("ImageId"));
            Texture2D tex = (Texture2D)Resources.Load("Equip/" + image_id) as Texture2D;
            itemSprites[i].renderer.material.mainTexture = tex;
        }

        if (i < itemTimes.Length)
        {
            itemTimes[i].gameObject.SetActiveRecursively(false);
        }
            if (time > 0)
            {

                // A time of exactly 172800 (48 hours) is treated as the full count. Any other time
                // counts down from 172800 minus time; for example, time 3600 gives 169200 seconds.
                if (time == 3600 * 48)
                {
                    times[i] = 172800;
                }
                else
                {
                    times[i] = 172800 - time;
                }
                // Cancelling before InvokeRepeating keeps one repeating timer per slot when the
                // texture is set again. A count of zero returns before the label is shown.
                switch (i)
                {
                    case 0:
                        if (times[i] == 0)
                        {
                            return;
                        }
                        this.CancelInvoke("invokeOne");
                        this.InvokeRepeating("invokeOne", 1f, 1f);
                        break;
                    case 1:
                        if (times[i] == 0)
                        {
                            return;
                        }
                        this.CancelInvoke("invokeTwo");
                        this.InvokeRepeating("invokeTwo", 1f, 1f);
                        break;
                    case 2:
                        if (times[i] == 0)
                        {
                            return;
                        }
                        this.CancelInvoke("InvokeThre");
                        this.InvokeRepeating("InvokeThre", 1f, 1f);
                        break;
                    case 3:
                        if (times[i] == 0)
                        {
                            return;
                        }
                        this.CancelInvoke("InvokeFour");
                        this.InvokeRepeating("InvokeFour", 1f, 1f);
                        break;
                    default:
                        break;


                }

                itemTimes[i].gameObject.SetActiveRecursively(true);
            }



    }
    public void invokeOne()
    {

        // The post-decrement shows the value from before the decrement. A count of 3 shows 3, 2
        // and 1 on successive ticks; the fourth tick reads 0, clears the slot and stops the timer.
        int time = times[0]--;
        if (time <= 0)
        {
            itemTimes[0].Text = string.Empty;
            itemSprites[0].renderer.material.mainTexture = null;
            this.CancelInvoke("invokeOne");
        }
        else
        {
            itemTimes[0].Text = "[#0277d2]" + TimeTest.SecondsTime(time);
        }
    }
    /// <summary>
    /// Slot 1 counterpart of invokeOne. Its name must match the string passed to InvokeRepeating
    /// and CancelInvoke.
    /// </summary>
    public void invokeTwo()
    {
        int time = times[1]--;
        if (time <= 0)
        {
            itemTimes[1].Text = string.Empty;
            itemSprites[1].renderer.material.mainTexture = null;
            this.CancelInvoke("invokeTwo");
        }
        else
        {
            itemTimes[1].Text = "[#0277d2]" + TimeTest.SecondsTime(time);
        }
    }
    /// <summary>
    /// Slot 2. Its name is given by string in setSpriteTexture, so renaming the method stops the
    /// countdown without any error.
    /// </summary>
    public void InvokeThre()
    {
        int time = times[2]--;
        if (time <= 0)
        {
            itemTimes[2].Text = string.Empty;
            itemSprites[2].renderer.material.mainTexture = null;
            this.CancelInvoke("InvokeThre");
        }
        else
        {
            itemTimes[2].Text = "[#0277d2]" + TimeTest.SecondsTime(time);
        }
    }
    /// <summary>
    /// Slot 3, following the same countdown pattern.
    /// </summary>
    public void InvokeFour()
    {
        int time = times[3]--;
        if (time <= 0)
        {
            itemTimes[3].Text = string.Empty;
            itemSprites[3].renderer.material.mainTexture = null;
            this.CancelInvoke("InvokeFour");
        }
        else
        {
            itemTimes[3].Text = "[#0277d2]" + TimeTest.SecondsTime(time);
        }
    }
    /// <summary>
    /// Every frame, hides any active sprite whose texture has been cleared, such as by a finished
    /// countdown, and any label whose count is exactly 0.
    /// </summary>
    void Update()
    {
        for (int i = 0; i < itemSprites.Length; i++)
        {
            if (itemSprites[i].renderer.material.mainTexture == null && itemSprites[i].gameObject.active)
            {
                itemSprites[i].gameObject.SetActiveRecursively(false);
            }
            if (times[i] == 0 && i < itemTimes.Length)
            {
                itemTimes[i].gameObject.SetActiveRecursively(false);
            }
        }
    }
    /// <summary>
    /// Applies the same cleanup on enable, and also calls Hide(true) on sprites without a texture
    /// before deactivating them.
    /// </summary>
    void OnEnable()
    {
        for (int i = 0; i < itemSprites.Length; i++)
        {
            if (itemSprites[i].renderer.material.mainTexture == null)
            {
                itemSprites[i].Hide(true);
                itemSprites[i].gameObject.SetActiveRecursively(false);
            }
            if (times[i] == 0 && i < itemTimes.Length)
            {
                itemTimes[i].gameObject.SetActiveRecursively(false);
            }
        }
    }

    void OnDisable()
    {
        for (int i = 0; i < itemSprites.Length; i++)
        {
            if (itemSprites[i] != null)
            {
                if (itemSprites[i].renderer.material.mainTexture == null && itemSprites[i] != null)
                {
                    itemSprites[i].Hide(true);
                    itemSprites[i].gameObject.SetActiveRecursively(false);
                }
           }
           if (times[i] == 0 && i < itemTimes.Length && itemTimes[i] !=null)
           {
               itemTimes[i].gameObject.SetActiveRecursively(false);
            }
        }
    }

}
