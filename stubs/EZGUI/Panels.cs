// Stand-in for the EZ GUI plug-in: panels (UIPanel, UIPanelManager) and the scroll list (UIScrollList).
// A panel manager keeps which of its panels is brought in; a scroll list keeps its items in order.
using UnityEngine;

/// <summary>A panel is shown (its game object active) when brought in and hidden when dismissed.</summary>
public class UIPanel : MonoBehaviour
{
    public void BringIn() { gameObject.SetActive(true); }
    public void Dismiss() { gameObject.SetActive(false); }
}

/// <summary>Shows one of its child panels at a time, found by name.</summary>
public class UIPanelManager : MonoBehaviour
{
    UIPanel current;
    public UIPanel CurrentPanel { get { return current; } }

    public void BringIn(string panelName)
    {
        UIPanel panel = null;
        foreach (UIPanel p in GetComponentsInChildren<UIPanel>(true)) if (p.name == panelName) { panel = p; break; }
        if (panel == null) { Debug.LogWarning("UIPanelManager " + name + ": no panel " + panelName); return; }
        if (current != null && current != panel) current.Dismiss();
        current = panel;
        panel.BringIn();
    }
    public void Dismiss()
    {
        if (current != null) current.Dismiss();
        current = null;
    }
}

/// <summary>A list of item objects, kept in the order added and parented under the list.</summary>
public class UIScrollList : MonoBehaviour
{
    GameObject[] items = new GameObject[0];
    int selected = -1;
    float scrollPos;

    public int Count { get { return items.Length; } }
    public GameObject GetItem(int index) { return items[index]; }
    public int SelectedIndex { get { return selected; } }
    public float ScrollPosition { get { return scrollPos; } }

    public void AddItem(GameObject item)
    {
        item.transform.parent = transform;
        System.Array.Resize(ref items, items.Length + 1);
        items[items.Length - 1] = item;
    }
    public void AddItem(UIListItem item) { AddItem(item.gameObject); }
    public void ClearList(bool destroy)
    {
        foreach (GameObject item in items)
        {
            if (item == null) continue;
            if (destroy) Destroy(item); else item.transform.parent = null;
        }
        items = new GameObject[0];
        selected = -1;
    }
    public void SetSelectedItem(int index) { selected = index >= 0 && index < items.Length ? index : -1; }
    public void ScrollListTo(float pos) { scrollPos = Mathf.Clamp01(pos); }
}
