// Stand-in for the EZ GUI plug-in: panels (UIPanelBase, UIPanel, UIInteractivePanel, UIPanelManager), the scroll
// list (UIScrollList) and its item containers (IUIListObject, UIListItemContainer). A panel is shown while it is
// brought in and runs a transition each way; a panel manager keeps which of its panels is in (making a blank one
// for a name the scene does not hold); a scroll list keeps its items in order.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A panel is shown (its game object active) when brought in and hidden once its dismiss transition has run. When
/// a transition ends, the value-changed delegates hear it.
/// </summary>
public abstract class UIPanelBase : MonoBehaviour, IUIObject
{
    public object Data { get; set; }
    public EZTransitionList Transitions = new EZTransitionList();
    EZValueChangedDelegate changeDelegate;
    EZTransition playing;

    public bool IsTransitioning { get { return playing != null; } }
    public void SetValueChangedDelegate(EZValueChangedDelegate del) { changeDelegate = del; }
    public void AddValueChangedDelegate(EZValueChangedDelegate del) { changeDelegate += del; }
    public void RemoveValueChangedDelegate(EZValueChangedDelegate del) { changeDelegate -= del; }
    /// <summary>A panel takes no presses itself; its controls do.</summary>
    public void OnInput(POINTER_INFO ptr) { }

    public void BringIn() { BringIn(UIPanelManager.MENU_DIRECTION.Forwards); }
    public void Dismiss() { Dismiss(UIPanelManager.MENU_DIRECTION.Forwards); }
    internal void BringIn(UIPanelManager.MENU_DIRECTION dir)
    {
        gameObject.SetActive(true);
        Run(dir == UIPanelManager.MENU_DIRECTION.Forwards ? 0 : 1, false);
    }
    internal void Dismiss(UIPanelManager.MENU_DIRECTION dir) { Run(dir == UIPanelManager.MENU_DIRECTION.Forwards ? 2 : 3, true); }

    /// <summary>Runs one of the transitions; a new one cuts short the one running.</summary>
    void Run(int index, bool dismiss)
    {
        if (playing != null) playing.Stop();
        playing = Transitions.list[index];
        playing.Start(gameObject, () =>
        {
            playing = null;
            if (dismiss) gameObject.SetActive(false);
            if (changeDelegate != null) changeDelegate(this);
        });
    }
}

public class UIPanel : UIPanelBase { }

/// <summary>A panel that can also be switched off for input.</summary>
public class UIInteractivePanel : UIPanelBase
{
    public bool controlIsEnabled = true;
}

/// <summary>Shows one of its child panels at a time, found by name.</summary>
public class UIPanelManager : MonoBehaviour
{
    public enum MENU_DIRECTION { Forwards, Backwards }
    UIPanelBase current;
    public UIPanelBase CurrentPanel { get { return current; } }

    public void BringIn(string panelName) { BringIn(panelName, MENU_DIRECTION.Forwards); }
    public void BringIn(string panelName, MENU_DIRECTION dir)
    {
        foreach (UIPanelBase p in GetComponentsInChildren<UIPanelBase>(true))
            if (p.name == panelName) { BringIn(p, dir); return; }
        // A panel the scene would hold and the host did not make is a blank one.
        GameObject panel = new GameObject(panelName);
        panel.transform.parent = transform;
        BringIn(panel.AddComponent<UIPanel>(), dir);
    }
    public void BringIn(UIPanelBase panel) { BringIn(panel, MENU_DIRECTION.Forwards); }
    void BringIn(UIPanelBase panel, MENU_DIRECTION dir)
    {
        if (current != null && current != panel) current.Dismiss(dir);
        current = panel;
        panel.BringIn(dir);
    }
    public void Dismiss() { Dismiss(MENU_DIRECTION.Forwards); }
    public void Dismiss(MENU_DIRECTION dir)
    {
        if (current != null) current.Dismiss(dir);
        current = null;
    }
}

/// <summary>An item of a scroll list.</summary>
public interface IUIListObject : IUIObject { }

/// <summary>A list item made of other controls, which are parented under it.</summary>
public class UIListItemContainer : MonoBehaviour, IUIListObject
{
    public object Data { get; set; }
    /// <summary>A container takes no presses itself; its controls do.</summary>
    public void OnInput(POINTER_INFO ptr) { }
    public void MakeChild(GameObject child) { child.transform.parent = transform; }
    public void RemoveChild(GameObject child) { if (child.transform.parent == transform) child.transform.parent = null; }
}

/// <summary>
/// A list of items, kept in the order added and parented under the list. Input on the list goes to its input
/// delegate. Nothing is drawn, so there is nothing to clip or lay out on screen.
/// </summary>
public class UIScrollList : MonoBehaviour, IUIObject
{
    List<IUIListObject> items = new List<IUIListObject>();
    int selected = -1;
    float scrollPos;
    EZInputDelegate inputDelegate;
    public bool touchScroll = true, clipWhenMoving = true;

    public object Data { get; set; }
    public int Count { get { return items.Count; } }
    /// <summary>The item at the index; null when there is none there.</summary>
    public IUIListObject GetItem(int index) { return index >= 0 && index < items.Count ? items[index] : null; }
    public int SelectedIndex { get { return selected; } }
    public float ScrollPosition { get { return scrollPos; } }

    public void SetInputDelegate(EZInputDelegate del) { inputDelegate = del; }
    public void OnInput(POINTER_INFO ptr)
    {
        if (!gameObject.activeInHierarchy || UIManager.instance.blockInput) return;
        ptr.targetObj = this;
        if (inputDelegate != null) inputDelegate(ref ptr);
    }

    public void AddItem(IUIListObject item)
    {
        item.transform.parent = transform;
        items.Add(item);
    }
    /// <summary>Adds an object as an item; one with no list item of its own is taken as a container.</summary>
    public void AddItem(GameObject item)
    {
        AddItem(item.GetComponent<IUIListObject>() ?? item.AddComponent<UIListItemContainer>());
    }
    /// <summary>Adds a copy of the prefab and returns it.</summary>
    public IUIListObject CreateItem(GameObject prefab)
    {
        AddItem((GameObject)Instantiate(prefab));
        return items[items.Count - 1];
    }
    public void RemoveItem(int index, bool destroy)
    {
        IUIListObject item = items[index];
        items.RemoveAt(index);
        if (destroy) Destroy(item.gameObject); else item.transform.parent = null;
        if (selected == index) selected = -1; else if (selected > index) selected--;
    }
    public void ClearList(bool destroy)
    {
        foreach (IUIListObject item in items)
        {
            if (item == null || !item.gameObject) continue;
            if (destroy) Destroy(item.gameObject); else item.transform.parent = null;
        }
        items.Clear();
        selected = -1;
    }
    /// <summary>Drops the items destroyed since they were added; the others keep their order.</summary>
    public void RepositionItems() { items.RemoveAll(i => i == null || !i.gameObject); }
    public void UpdateCamera() { }
    public void LateUpdate() { }
    public void SetSelectedItem(int index) { selected = index >= 0 && index < items.Count ? index : -1; }
    public void ScrollListTo(float pos) { scrollPos = Mathf.Clamp01(pos); }
    /// <summary>Scrolls so the item is at the list's position: the first item is 0, the last 1.</summary>
    public void ScrollToItem(int index, float scrollTime) { ScrollListTo(items.Count > 1 ? (float)index / (items.Count - 1) : 0f); }
}
