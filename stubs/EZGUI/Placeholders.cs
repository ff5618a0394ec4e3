// Placeholders (to be completed): EZ GUI types that the City screens name.
public class UISlider : UnityEngine.MonoBehaviour { }
public class UIListItemContainer : UnityEngine.MonoBehaviour { }
public class UIInteractivePanel : UnityEngine.MonoBehaviour { }
public class EZDragDropParams { }
