// Stand-in for the EZ GUI plug-in: input (IUIObject, POINTER_INFO, UIManager) and the controls
// (buttons, list buttons, radio and toggle buttons, the panel-change button, progress bar, text field).
// A control keeps its state and is pressed through OnInput with a TAP, which calls its delegates.
using UnityEngine;

public interface IUIObject
{
    Transform transform { get; }
    void OnInput(POINTER_INFO ptr);
}

public struct POINTER_INFO
{
    public enum INPUT_EVENT { NO_CHANGE, TAP }
    public INPUT_EVENT evt;
}

public delegate void EZValueChangedDelegate(IUIObject obj);

/// <summary>The scene's UI manager (one is made on first use if the scene has none). While blockInput is set, controls ignore presses.</summary>
public class UIManager : MonoBehaviour
{
    static UIManager s_instance;
    public bool blockInput;

    public static UIManager instance
    {
        get
        {
            if (s_instance == null) s_instance = FindObjectOfType<UIManager>();
            if (s_instance == null) s_instance = new GameObject("UIManager").AddComponent<UIManager>();
            return s_instance;
        }
    }
    void Awake() { s_instance = this; }
}

/// <summary>Base of the controls: Data, the enabled flag, and the delegates a TAP calls.</summary>
public class AutoSpriteControlBase : SpriteRoot, IUIObject
{
    public MonoBehaviour scriptWithMethodToInvoke;
    public string methodToInvoke = "";
    public bool controlIsEnabled = true;
    public object Data { get; set; }
    EZValueChangedDelegate changeDelegate;

    public void SetValueChangedDelegate(EZValueChangedDelegate del) { changeDelegate = del; }
    public void RemoveValueChangedDelegate(EZValueChangedDelegate del) { changeDelegate -= del; }

    /// <summary>A TAP presses the control unless it is disabled, hidden, inactive, or input is blocked.</summary>
    public void OnInput(POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP || !controlIsEnabled || IsHidden() || !gameObject.activeInHierarchy) return;
        if (UIManager.instance.blockInput) return;
        Tapped();
    }
    protected virtual void Tapped() { ValueChanged(); }
    protected void ValueChanged()
    {
        if (changeDelegate != null) changeDelegate(this);
        if (scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke)) scriptWithMethodToInvoke.SendMessage(methodToInvoke);
    }
}

public class UIButton : AutoSpriteControlBase { }
public class UIListButton : UIButton { }
public class UIListItem : UIListButton { }

/// <summary>A button that also brings in or dismisses a panel of its panel manager when pressed.</summary>
public class UIBtnChangePanel : UIButton
{
    public enum ChangeType { BringIn, Dismiss }
    public ChangeType changeType;
    public UIPanelManager panelManager;
    public string panel = "";

    protected override void Tapped()
    {
        if (panelManager != null)
        {
            if (changeType == ChangeType.BringIn) panelManager.BringIn(panel);
            else panelManager.Dismiss();
        }
        ValueChanged();
    }
}

/// <summary>A radio button: turning it on turns off the buttons of its group under the same parent.</summary>
public class UIRadioBtn : AutoSpriteControlBase
{
    public int radioGroup;
    bool value;

    public bool Value
    {
        get { return value; }
        set
        {
            this.value = value;
            if (!value || transform.parent == null) return;
            foreach (UIRadioBtn other in transform.parent.GetComponentsInChildren<UIRadioBtn>(true))
                if (other != this && other.radioGroup == radioGroup && other.transform.parent == transform.parent) other.value = false;
        }
    }
    protected override void Tapped() { Value = true; ValueChanged(); }
}

/// <summary>A button that steps through named states, one per press.</summary>
public class UIStateToggleBtn : AutoSpriteControlBase
{
    public string[] stateNames = { "On", "Off" };
    int state;

    public string StateName { get { return state < stateNames.Length ? stateNames[state] : ""; } }
    public void SetToggleState(int s) { if (s >= 0 && s < stateNames.Length) state = s; }
    public void SetToggleState(string name) { SetToggleState(System.Array.IndexOf(stateNames, name)); }
    /// <summary>Sets the state as a press would, so the value-changed delegate hears it.</summary>
    public void SetState(int s) { SetToggleState(s); ValueChanged(); }
    protected override void Tapped() { if (stateNames.Length > 0) state = (state + 1) % stateNames.Length; ValueChanged(); }
}

public class UIProgressBar : AutoSpriteControlBase
{
    float value;
    public float Value { get { return value; } set { this.value = Mathf.Clamp01(value); } }
}

public class UITextField : AutoSpriteControlBase
{
    public string text = "";
    public string Text { get { return text; } set { text = value ?? ""; } }
}
