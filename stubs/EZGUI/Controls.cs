// Stand-in for the EZ GUI plug-in: input (IUIObject, POINTER_INFO, UIManager), drag and drop, and the controls
// (buttons, list buttons, radio and toggle buttons, the panel-change button, slider, progress bar, text field).
// A control keeps its state and is pressed through OnInput with a TAP, which calls its delegates.
using UnityEngine;

public interface IUIObject
{
    Transform transform { get; }
    GameObject gameObject { get; }
    string name { get; }
    object Data { get; set; }
    void OnInput(POINTER_INFO ptr);
}

/// <summary>A control that can be dragged and dropped.</summary>
public interface IEZDragDrop : IUIObject { }

public struct POINTER_INFO
{
    public enum INPUT_EVENT { NO_CHANGE, TAP, RELEASE, RELEASE_OFF, PRESS }
    public INPUT_EVENT evt;
    /// <summary>The object the input went to.</summary>
    public IUIObject targetObj;
}

public delegate void EZValueChangedDelegate(IUIObject obj);
public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public enum EZDragDropEvent { StartDrag, Dragging, PickUp, EndDrag }

public class EZDragDropParams
{
    public EZDragDropEvent evt;
    public IEZDragDrop dragObj;
    public EZDragDropParams(EZDragDropEvent evt, IEZDragDrop dragObj) { this.evt = evt; this.dragObj = dragObj; }
}

public delegate void EZDragDropDelegate(EZDragDropParams parms);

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

/// <summary>Base of the controls: Data, the enabled flag, and the delegates that input, a TAP and a drop call.</summary>
public class AutoSpriteControlBase : SpriteRoot, IEZDragDrop
{
    public MonoBehaviour scriptWithMethodToInvoke;
    public string methodToInvoke = "";
    public bool controlIsEnabled = true;
    public bool isDraggable;
    public object data;
    public object Data { get { return data; } set { data = value; } }
    EZValueChangedDelegate changeDelegate;
    EZInputDelegate inputDelegate;
    EZDragDropDelegate dragDropDelegate;

    public void SetValueChangedDelegate(EZValueChangedDelegate del) { changeDelegate = del; }
    public void AddValueChangedDelegate(EZValueChangedDelegate del) { changeDelegate += del; }
    public void RemoveValueChangedDelegate(EZValueChangedDelegate del) { changeDelegate -= del; }
    public void SetInputDelegate(EZInputDelegate del) { inputDelegate = del; }
    public void RemoveInputDelegate(EZInputDelegate del) { inputDelegate -= del; }
    public void SetDragDropDelegate(EZDragDropDelegate del) { dragDropDelegate = del; }
    public void RemoveDragDropDelegate(EZDragDropDelegate del) { dragDropDelegate -= del; }

    protected bool Pressable { get { return Reachable && !UIManager.instance.blockInput; } }
    bool Reachable { get { return controlIsEnabled && !IsHidden() && gameObject.activeInHierarchy; } }

    /// <summary>
    /// Input reaches a control unless it is disabled, hidden or inactive: the input delegate hears it first
    /// (with targetObj set to the control), then a TAP presses the control. UIManager's blockInput stops the
    /// pointer before it gets here (the Player's press), not the code's own calls (GameTools.AutoTap).
    /// </summary>
    public void OnInput(POINTER_INFO ptr)
    {
        if (!Reachable) return;
        ptr.targetObj = this;
        if (inputDelegate != null) inputDelegate(ref ptr);
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) Tapped();
    }
    protected virtual void Tapped() { ValueChanged(); }
    protected void ValueChanged()
    {
        if (changeDelegate != null) changeDelegate(this);
        if (scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke)) scriptWithMethodToInvoke.SendMessage(methodToInvoke);
    }

    /// <summary>
    /// A drag made in one go, as a finger would: a draggable control is picked up, carried to the point and let go
    /// there, its drag-drop delegate hearing StartDrag, Dragging, PickUp (over the drop point) and EndDrag; then it
    /// goes back to where it was.
    /// </summary>
    public void DragTo(Vector3 point)
    {
        if (!isDraggable || !Pressable) return;
        Vector3 start = transform.position;
        DragEvent(EZDragDropEvent.StartDrag);
        transform.position = point;
        DragEvent(EZDragDropEvent.Dragging);
        DragEvent(EZDragDropEvent.PickUp);
        DragEvent(EZDragDropEvent.EndDrag);
        if (this) transform.position = start;
    }
    void DragEvent(EZDragDropEvent evt) { if (dragDropDelegate != null) dragDropDelegate(new EZDragDropParams(evt, this)); }

    /// <summary>Copies another control's state: its sprite, Data, flags and delegates.</summary>
    protected void CopyControl(AutoSpriteControlBase s)
    {
        Copy(s);
        scriptWithMethodToInvoke = s.scriptWithMethodToInvoke; methodToInvoke = s.methodToInvoke;
        controlIsEnabled = s.controlIsEnabled; isDraggable = s.isDraggable; data = s.data;
        changeDelegate = s.changeDelegate; inputDelegate = s.inputDelegate; dragDropDelegate = s.dragDropDelegate;
    }
}

public class UIButton : AutoSpriteControlBase
{
    string text = "";
    /// <summary>The button's label.</summary>
    public string Text { get { return text; } set { text = value ?? ""; } }
}
public class UIListButton : UIButton, IUIListObject { }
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
            bool was = this.value;
            this.value = value;
            if (value && transform.parent != null)
                foreach (UIRadioBtn other in transform.parent.GetComponentsInChildren<UIRadioBtn>(true))
                    if (other != this && other.radioGroup == radioGroup && other.transform.parent == transform.parent) other.value = false;
            // A change of value is reported to the value-changed delegate, set by code as by a press.
            if (was != value) ValueChanged();
        }
    }
    public void SetGroup(int group) { radioGroup = group; }
    protected override void Tapped() { if (value) ValueChanged(); else Value = true; }

    public static UIRadioBtn Create(string name, Vector3 pos)
    {
        GameObject go = new GameObject(name);
        go.transform.position = pos;
        return go.AddComponent<UIRadioBtn>();
    }
    /// <summary>Copies everything of another radio button but its place: sprite, state, group, Data and delegates.</summary>
    public void CopyAll(UIRadioBtn s)
    {
        CopyControl(s);
        radioGroup = s.radioGroup;
        value = s.value;
    }
}

/// <summary>A button that steps through named states, one per press.</summary>
public class UIStateToggleBtn : AutoSpriteControlBase
{
    public string[] stateNames = { "On", "Off" };
    int state;

    public string StateName { get { return state < stateNames.Length ? stateNames[state] : ""; } }
    public void SetToggleState(int s) { if (s >= 0 && s < stateNames.Length) state = s; }
    /// <summary>By name, as the tutorial sets the reminder's toggle to open its panel: the value-changed delegate hears it.</summary>
    public void SetToggleState(string name) { int s = System.Array.IndexOf(stateNames, name); if (s >= 0) SetState(s); }
    /// <summary>Sets the state as a press would, so the value-changed delegate hears it.</summary>
    public void SetState(int s) { SetToggleState(s); ValueChanged(); }
    protected override void Tapped() { if (stateNames.Length > 0) state = (state + 1) % stateNames.Length; ValueChanged(); }
}

/// <summary>A slider: its value runs from 0 to 1; a press reports the value to the value-changed delegate.</summary>
public class UISlider : AutoSpriteControlBase
{
    float value;
    public float Value { get { return value; } set { this.value = Mathf.Clamp01(value); } }
    /// <summary>The thumb dragged to a value, as a finger would: the value-changed delegates hear it.</summary>
    public void Slide(float to)
    {
        if (!Pressable) return;
        Value = to;
        ValueChanged();
    }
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
