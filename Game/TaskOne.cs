/*
 * Sends the player to the SimulateFight scene when the touch button's value changes, unloading
 * unused assets before the scene loads.
 */
using UnityEngine;
using System.Collections;

public class TaskOne : MonoBehaviour
{
    public UIButton touchButton;
    void Start()
    {
        // Registers the handler in Start, so the button must be assigned before this component
        // starts.
        this.touchButton.SetValueChangedDelegate(touchButtonDelegate);
    }

    public void touchButtonDelegate(IUIObject obj)
    {
        toCityScene();
    }
    public void toCityScene()
    {
        StartCoroutine(tocity());
    }
    /// <summary>
    /// Yielding the unload operation makes the coroutine wait until it finishes before loading the
    /// scene by name.
    /// </summary>
    public IEnumerator tocity()
    {
        yield return Resources.UnloadUnusedAssets();
		Application.LoadLevel("SimulateFight");
    }
}
