/*
 * Links the login screen's audio choice to stored settings and runs the quit dialog. Start loads
 * the Music level from TBL_GameSetting into the login audio and wires the buttons. The audio
 * buttons save a preset and open Panel_Land 0.5 seconds later.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public class ButtonChange : MonoBehaviour {
    public UIButton audioYes;
    public UIButton audioNo;
    public UIPanelManager panelMg2;
    public UIPanelManager panelMg1;
    public LoginAudioMgr _LoginAudioMgr;
    public UIPanelManager _QuitGameMgr;
    public UIPanel _QuitGamePanel;
    public UIButton _EnterButton;
    public UIButton _CancelButton;
    public SpriteText _Text;
	// Use this for initialization
	void Start () {
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery( "SELECT * FROM TBL_GameSetting" );
        float nowMusic = 0f;
        float nowVol = 0f;
        int isBtn = 0;
        // Every row calls SetLoginAudio, so with several rows the last row's Music wins; with no
        // rows the login audio is not set here.
        while ( reader.Read() ) {
            nowMusic = reader.GetFloat( reader.GetOrdinal( "Music" ) );
             Debug.LogWarning( " Music " + nowMusic + " Volumn " + nowVol + "IsMusic  " + isBtn );
            _LoginAudioMgr.SetLoginAudio( nowMusic);
        }
        panelMg1.BringIn( "Panel_Animation" );
        // Data values 0 and 1 are the ids mainListener switches on to tell the two audio buttons
        // apart.
        audioYes.Data = 0;
        audioYes.SetValueChangedDelegate( mainListener );
        audioNo.Data = 1;
        audioNo.SetValueChangedDelegate( mainListener);
        _EnterButton.SetValueChangedDelegate( EnterButton );
        _CancelButton.SetValueChangedDelegate( CancelButton );
	}
    public void EnterButton(IUIObject obj ) {

        SessionPool.PoolClose();
        Resources.UnloadUnusedAssets();
        Application.Quit();

    }
    public void CancelButton(IUIObject obj ) {
        _QuitGameMgr.Dismiss();
    }
     public void mainListener(IUIObject obj) {
         UIButton btn = ( UIButton )obj;
       int id = (int)btn.Data;
        switch ( id ) {
            // Id 0 stores and plays 0.5; id 1 stores and plays 0.0; any other id changes no
            // setting but still runs the panel steps below.
            case 0:
                SqliteDataReader reader= ClientSqllite.db.ExecuteQuery( "UPDATE TBL_GameSetting SET Music=0.5 ,Volumn =0.5 , IsMusic = 0");             
                _LoginAudioMgr.SetLoginAudio( 0.5f );
                break;
            case 1:
                 SqliteDataReader reader1= ClientSqllite.db.ExecuteQuery( "UPDATE TBL_GameSetting SET Music=0.0 ,Volumn =0.0 ,IsMusic =0");
                _LoginAudioMgr.SetLoginAudio( 0f);
                break;
            default:
                break;
        }
         panelMg1.BringIn("Panel_Animation");
        Invoke("BringIn", 0.5f);
     }
    public void BringIn() {
     
       panelMg2.BringIn("Panel_Land");
      // CancelInvoke with no arguments cancels every pending Invoke on this component.
      this.CancelInvoke();
    }
	// Update is called once per frame
	void Update () {
	
	}
}
