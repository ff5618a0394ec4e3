/*
 * Gives two help buttons value-changed handlers that only log a warning; initDelegate does the
 * wiring.
 */
using UnityEngine;

public class HelpModel : MonoBehaviour {

    public UIButton _talentHelp;
    public UIButton _zhuanShuHelp;
    public UIPanel _HelpPanel;

    void Start() {
    }

    /// <summary>
    /// Both button fields must be assigned before this runs, because each one is dereferenced here.
    /// </summary>
    void initDelegate() {
        _talentHelp.SetValueChangedDelegate(talentHelpDelgate);
        _zhuanShuHelp.SetValueChangedDelegate(zuanShuHelpDelegate);
    }

    void talentHelpDelgate(IUIObject obj) {
        Debug.LogWarning("天赋帮助");
    }

    void zuanShuHelpDelegate(IUIObject obj) {
        Debug.LogWarning("专属帮助");
    }

    // Update is called once per frame
    void Update() {

    }
}
