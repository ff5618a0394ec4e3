/*
 * On enable, keeps the object active only when IsRender is set; otherwise it deactivates itself at
 * once.
 */
using UnityEngine;

public class GiftStateLogic : MonoBehaviour
{
    public bool IsRender;

    void OnEnable()
    {

        if ( IsRender)
        {
            this.gameObject.active = true;
        }
        else
        {
            this.gameObject.active = false;
        }
    }
}
