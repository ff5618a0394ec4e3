using System.Collections.Generic;

/// <summary>
/// 导航字典的包装：DayJob_Global 写作 (Action)entityType._DissMiss 交给 ViewNavigation
/// </summary>
public class Action
{
    public Dictionary<int, int[]> panels;

    public static explicit operator Action(Dictionary<int, int[]> panels)
    {
        Action action = new Action();
        action.panels = panels;
        return action;
    }
}
