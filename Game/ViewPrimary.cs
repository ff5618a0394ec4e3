/*
 * Switches the main screen between its four edge panels and a resource view. The toggle and the
 * back button restore the edge panels, while showing resources hides them first. It then fills
 * gold, silver, name, nation and occupation from GameDatas and the local SQLite table and brings
 * in the resource panel. bringAll and dimissAll are the shared pair every path goes through.
 */
using UnityEngine;
using Mono.Data.Sqlite;
public class ViewPrimary : MonoBehaviour {
    public UIPanelManager ump_top;
    public UIPanelManager ump_bottom;
    public UIPanelManager ump_left;
    public UIPanelManager ump_right;
    public UIPanelManager ump_Jzdl;
    public UIPanelManager ump_taskRemind;
    public UIStateToggleBtn ActiveTransBtn;

    public UIPanelManager _Jzdl_Mgr;
    public UIStateToggleBtn _Jzdl_Toogle;
    public UIRadioBtn[] primay_btns;
    public UIStateToggleBtn _taskRemindBtn;

    public UIPanelManager _LookResourcesMgr;
    public UIPanel _LookResourcesPanel;
    public UIButton _ShowUserResouces;
    public UIButton _backButton;
    public SpriteText _UserNameText;

    public SpriteText _Name;
    public SpriteText _OccText;
    public SpriteText _GuoJia;
    public SpriteText _Gold;
    public SpriteText _Silver;
    public UIProgressBar _PrimFoodBar;
    public UIProgressBar _LookResouceFoodBar;
    public UIProgressBar _PrimMagicBar;
    public UIProgressBar _LookResouceagicBar;

    void Start() {
        // The toggle is put in state index 2 before its delegate is attached.
        initToogleButton( ActiveTransBtn , toogleDel );
        _ShowUserResouces.SetValueChangedDelegate( ShowUserResouces );
        _backButton.SetValueChangedDelegate( backButton );
    }
    public void backButton(IUIObject obj ) {
        bringAll();
        _LookResourcesMgr.Dismiss();
    }
    public void ShowUserResouces(IUIObject obj ) {
        // The edge panels are hidden first, then the texts are filled, and the resource panel is
        // brought in last.
        dimissAll();
        _Gold.Text = GameDatas.tServerUserData.c_gr_l.dwGolds + "";
        _Silver.Text = GameDatas.tServerUserData.c_gr_l.dwSilvers + "";
        _Name.Text = "名字:" + _UserNameText.Text;
        _GuoJia.Text = updataGuoJia();
        _OccText.Text = updateOcc();
        this._LookResourcesMgr.BringIn( "_LookResourcesPanel" );
    }
    public void  initToogleButton( UIStateToggleBtn utb , EZValueChangedDelegate del ) {
        utb.SetState( 2 );
        if ( del != null )
            utb.SetValueChangedDelegate( del );
    }
    //Tog按钮委托
    void toogleDel(IUIObject obj ) {
        // The toggle's state name picks the action: HidePrimary restores the panels, ShowPrimary
        // hides them, and any other name does nothing.
        UIStateToggleBtn utb = ( UIStateToggleBtn )obj;
        switch ( utb.StateName ) {
            case "HidePrimary":
                bringAll();
                break;
            case "ShowPrimary":
                dimissAll();
                break;
            default:
                break;

        }

    }
    public void resetPrimayBtns() {
        foreach ( UIRadioBtn primayBtn in primay_btns ) {
            primayBtn.Value = false;
        }
    }
    //获取职业
    public string updateOcc() {
        string OccName = string.Empty;
        int occId = GameDatas.tServerUserData.c_gr_l.cbOccupation;
        // The query runs inside a transaction that is committed before the reader is read.
        SqliteTransaction myst = ClientSqllite.db.SqlConnection().BeginTransaction();
        SqliteDataReader sr = ClientSqllite.db.ExecuteQuery( "SELECT * FROM DT_Occupation WHERE OccupationId ='" + occId + "'" );
        myst.Commit();

        // The last matching row's OccupationName wins; with no match the result is an empty
        // string.
        while ( sr.Read() ) {
            OccName = "[#9a5624]职业: " + sr.GetString( sr.GetOrdinal( "OccupationName" ) );
        }
        return OccName;
    }
    //获取国家
    public string updataGuoJia() {
        string GuoJiaName = string.Empty;
        int guojiaId = GameDatas.tServerUserData.c_gr_l.cbCityNumber;
        // City numbers map to nations by range. For example, 8 falls in 7–10 and gives 蜀国. 15 and
        // any number outside 0–14 give an empty string.
        switch ( guojiaId ) {
            case 0:
            case 1:
            case 2:
                GuoJiaName = "新手";
                break;
            case 3:
            case 4:
            case 5:
            case 6:
                GuoJiaName = "魏国";
                break;
            case 7:
            case 8:
            case 9:
            case 10:
                GuoJiaName = "蜀国";
                break;
            case 11:
            case 12:
            case 13:
            case 14:
                GuoJiaName = "吴国";
                break;
            case 15:
                break;

        }
        return GuoJiaName;
    }
    public void bringAll() {
        // Clears every radio button in primay_btns before the panels return.
        resetPrimayBtns();
        ump_left.BringIn( "_left" );
        ump_right.BringIn( "_right" );
        ump_top.BringIn( "_top" );
        ump_bottom.BringIn( "_bottom" );
    }
    public void dimissAll() {
        // Each panel is brought in just before its manager's Dismiss, so the panel dismissed is
        // the named one.
        ump_left.BringIn( "_left" );
        ump_right.BringIn( "_right" );
        ump_top.BringIn( "_top" );
        ump_bottom.BringIn( "_bottom" );

        ump_left.Dismiss();
        ump_right.Dismiss();
        ump_top.Dismiss();
        ump_bottom.Dismiss();
        ump_taskRemind.Dismiss();
        // Each toggle is set only when it is not already in the target state.
        if ( _taskRemindBtn.StateName!= "ShowPrimary" )
            _taskRemindBtn.SetToggleState( "ShowPrimary" );
        if ( _Jzdl_Toogle.StateName!= "Active" )
            _Jzdl_Toogle.SetToggleState( "Active" );
    

    }
}
