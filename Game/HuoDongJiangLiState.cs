/*
 * Holds two singleton states for the reward panel's state machine, and only the global one does
 * anything. It handles four message types: status text with a claim flag, status text with the
 * button hidden, a refused claim and a successful claim. The success path decodes the reward
 * struct from the packet bytes, adds each non-zero amount to the player's displayed totals, and
 * clears the claim flag in the shared user data.
 */
using UnityEngine;
public class HuoDongJiangLi_Global : State<HuoDongJiangLi>
{
    private static HuoDongJiangLi_Global mInstance;

    public static HuoDongJiangLi_Global Instance()
    {
        if (mInstance == null)
        {
            mInstance = new HuoDongJiangLi_Global();
        }
        return mInstance;
    }

    public override void Enter(HuoDongJiangLi entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(HuoDongJiangLi entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(HuoDongJiangLi entityType)
    {
        base.Exit(entityType);
    }

    /// <summary>
    /// Returns true for the four types it handles; every other message goes to the base state.
    /// </summary>
    public override bool OnMessage(HuoDongJiangLi entityType, Telegram telegram)
    {
        if (telegram.Msg == (int)MESSAGE_TYPES.MESSAGE_TYPES_HUODONGJIANGLI)
        {
            // The cast expects the telegram's object to be the text to show, here and in the
            // huodongzhong branch.
            string hj = (string)telegram._BehaObj;
            entityType._huodongText.Text = hj;

            // HaveACTGift 0 shows the claimed texture and detaches the button. A value of 1
            // attaches the button and shows the unclaimed texture. Any other value changes
            // neither.
            int local0 = GameDatas.tServerUserData.c_gr_l.HaveACTGift;
            if (local0 == 0)
            {
                entityType._lingquBtn.RemoveValueChangedDelegate(entityType.LingquDel);
                Debug.Log("-----------------------------------------------------YES");
                entityType._lingquSprite.renderer.material.mainTexture = entityType._yilingquPicture;
            }
            else if (local0 == 1)
            {
                Debug.Log("-----------------------------------------------------NO");
                entityType._lingquBtn.SetValueChangedDelegate(entityType.LingquDel);
                entityType._lingquSprite.renderer.material.mainTexture = entityType._weilingquPicture;
            }
            return true;
        }
        else if (telegram.Msg == (int)MESSAGE_TYPES.MESSAGE_TYPES_huodongzhong)
        {
            string hj = (string)telegram._BehaObj;
            entityType._huodongText.Text = hj;
            entityType._lingquBtn.RemoveValueChangedDelegate(entityType.LingquDel);
            // Color.clear makes the claim sprite fully transparent, and the button is detached
            // too.
            entityType._lingquSprite.Color = Color.clear;
            return true;
        }
        else if (telegram.Msg == (int)MESSAGE_TYPES.MESSAGE_TYPES_huodongNOK)
        {
            entityType._lingquBtn.RemoveValueChangedDelegate(entityType.LingquDel);
            entityType._lingquSprite.renderer.material.mainTexture = entityType._yilingquPicture;
            // The dialog says the activity reward was already claimed.
            entityType.dialogue(0, "活动奖励已领取过");
            return true;
        }
        else if (telegram.Msg == (int)MESSAGE_TYPES.MESSAGE_TYPES_HUODONGOK)
        {
            entityType._lingquBtn.RemoveValueChangedDelegate(entityType.LingquDel);
            entityType._lingquSprite.renderer.material.mainTexture = entityType._yilingquPicture;
            // For this message the telegram's object is a SystemPackage, and its dataObj bytes are
            // converted into the reward struct.
            SystemPackage SysPackage = (SystemPackage)telegram._BehaObj;
            byte[] tempB = SysPackage.dataObj;
            Debug.Log("huodongjiangli de tempB.length : " + tempB.Length);
            DB_GR_GetActGiftBack actGift = new DB_GR_GetActGiftBack();
            actGift = (DB_GR_GetActGiftBack)(GameTools.BytesToStruct(tempB, typeof(DB_GR_GetActGiftBack)));

            // Each field is sent only when it is non-zero, as { code, 0, amount }, with codes 2
            // gold, 5 silver, 1 foods, 4 magic, 0 energy, 6 stamina and 3 glory. For example, Gold
            // 500 with every other field 0 sends only { 2, 0, 500 }.
            int getGold = (int)actGift.Gold;
            if (getGold != 0)
            {
                entityType.UpdataViewUser(new int[] { 2, 0, getGold });
            }
            int getSilver = (int)actGift.Silvers;
            if (getSilver != 0)
            {
                entityType.UpdataViewUser(new int[] { 5, 0, getSilver });
            }
            int getJiangLi01 = (int)actGift.Foods;
            if (getJiangLi01 != 0)
            {
                entityType.UpdataViewUser(new int[] { 1, 0, getJiangLi01 });
            }
            int getJiangLi02 = (int)actGift.MigicPoints;
            if (getJiangLi02 != 0)
            {
                entityType.UpdataViewUser(new int[] { 4, 0, getJiangLi02 });
            }
            int getJiangLi03 = (int)actGift.EnergyPoints;
            if (getJiangLi03 != 0)
            {
                entityType.UpdataViewUser(new int[] { 0, 0, getJiangLi03 });
            }
            int getJianLi04 = (int)actGift.StaminaPoints;
            if (getJianLi04 != 0)
            {
                entityType.UpdataViewUser(new int[] { 6, 0, getJianLi04 });
            }
            int getJiangLi05 = (int)actGift.GloryPoints;
            if (getJiangLi05 != 0)
            {
                entityType.UpdataViewUser(new int[] { 3, 0, getJiangLi05 });
            }
            // The dialog says the activity reward was claimed successfully.
            entityType.dialogue(0, "成功领取活动奖励");
            Debug.Log("glods : " + actGift.Gold);
            Debug.Log("silvers : " + actGift.Silvers);
            Debug.Log("foods : " + actGift.Foods);
            Debug.Log("migic : " + actGift.MigicPoints);
            Debug.Log("energy : " + actGift.EnergyPoints);
            Debug.Log("stamia : " + actGift.StaminaPoints);
            Debug.Log("glory : " + actGift.GloryPoints);
            // Clearing the flag makes the next HUODONGJIANGLI message show the claimed state with
            // the button detached.
            GameDatas.tServerUserData.c_gr_l.HaveACTGift = 0;
            return true;
        }
        return base.OnMessage(entityType, telegram);
    }
}



public class HuoDongJiangLi_Idle : State<HuoDongJiangLi>
{
    private static HuoDongJiangLi_Idle mInstance;

    /// <summary>
    /// Made once and shared; the idle state passes everything to the base State.
    /// </summary>
    public static HuoDongJiangLi_Idle Instance()
    {
        if (mInstance == null)
        {
            mInstance = new HuoDongJiangLi_Idle();
        }
        return mInstance;
    }

    public override void Enter(HuoDongJiangLi entityType)
    {
        base.Enter(entityType);
    }

    public override void Execute(HuoDongJiangLi entityType)
    {
        base.Execute(entityType);
    }

    public override void Exit(HuoDongJiangLi entityType)
    {
        base.Exit(entityType);
    }

    public override bool OnMessage(HuoDongJiangLi entityType, Telegram telegram)
    {
        return base.OnMessage(entityType, telegram);
    }
}
