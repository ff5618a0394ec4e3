/*
 * Drives the settings and exit screens. On Start it registers with EntityManager, wires the
 * buttons, and loads the stored music and effect volumes from SQLite into static fields and the
 * audio sources. Opening settings copies those volumes into the sliders and attaches their
 * handlers, which write each change back to the table and call UpdateAudio; closing settings
 * detaches them. Quit and switch-account share one confirmation panel, whose Enter button carries
 * 0 or 1 in Data to tell EnterButton what to do. Update handles the Android back and menu keys and
 * ticks the state machine, which also receives every message sent to this entity.
 */
using Mono.Data.Sqlite;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
public class GameSetting : BaseGameEntity {
    public UIButton _Setup;
    public UIButton _BackButton;
    public UIPanelManager SettingMgr;
    public UIPanel SettingPanel;
    public UISlider _BackGroundMusic;
    public UISlider _MusicEffect;
    public CityAudioMgr _CityAudioMgr;
    /// <summary>
    /// Shared by all instances; set from the database in iniDelegate and by the slider handlers.
    /// </summary>
    public static float musicValumn;
    public static float effectValumn;
    private StateMachine<GameSetting> m_pStateMachine;
    public UIButton _QuitGame;
    public UIButton _BackLogin;
    public UIPanelManager _SeetingEnterMgr;
    public UIPanel _SeetingEnterPanel;
    public UIButton _EnterButton;
    public UIButton _CancelButton;
    public SpriteText _Text;
    
    public GameSetting() {
    }
    
    private void Start() {
        // The state machine is created first because Update and HandleMessage use it without a
        // null check.
        this.m_pStateMachine = new StateMachine<GameSetting>(this);
        base.SetID(619);
        EntityManager.Instance().RegisterEntity(this);
        this._Setup.SetValueChangedDelegate(new EZValueChangedDelegate(this.GameSetup));
        this._BackButton.SetValueChangedDelegate(new EZValueChangedDelegate(this.GameSetupBack));
        // Volumes are loaded before any settings screen can open, so GameSetup finds them in the
        // static fields.
        this.iniDelegate();
        this._EnterButton.SetValueChangedDelegate(new EZValueChangedDelegate(this.EnterButton));
        this._CancelButton.SetValueChangedDelegate(new EZValueChangedDelegate(this.CancelButton));
        this._QuitGame.SetValueChangedDelegate(new EZValueChangedDelegate(this.QuitGame));
        this._BackLogin.SetValueChangedDelegate(new EZValueChangedDelegate(this.BackLogin));
    }
    
    public void QuitGame(IUIObject obj) {
        this._SeetingEnterMgr.BringIn("SeetingEnterPanel");
        this._Text.Text = "确定要退出游戏吗?";
        // 0 tells EnterButton to quit. BackLogin sets 1 instead, and the back-key path in Update
        // reuses 0.
        this._EnterButton.Data = 0;
    }
    
    public void BackLogin(IUIObject obj) {
        this._SeetingEnterMgr.BringIn("SeetingEnterPanel");
        this._Text.Text = "确定要切换账号吗?";
        this._EnterButton.Data = 1;
    }
    
    public void EnterButton(IUIObject obj) {
        UIButton a = ((UIButton)(obj));
        // Any Data value other than 0 or 1 does nothing.
        int q = ((int)(a.Data));
        if ((q == 0)) {
            SessionPool.PoolClose();
            Resources.UnloadUnusedAssets();
            Application.Quit();
            return;
        }
        if ((q == 1)) {
            // 断开网络
            SessionPool.PoolClose();
            // 释放内存
            Resources.UnloadUnusedAssets();
            // 加载登录场景
            Application.LoadLevel("Land");
        }
    }
    
    public void CancelButton(IUIObject obj) {
        this._SeetingEnterMgr.Dismiss();
    }
    
    /// <summary>
    /// Slider values are set before the change handlers are attached. The back map dismisses 1,
    /// which GameSetupBack brings back in.
    /// </summary>
    public void GameSetup(IUIObject obj) {
        this.SettingMgr.BringIn("SettingPanel");
        this._BackGroundMusic.Value = GameSetting.musicValumn;
        this._MusicEffect.Value = GameSetting.effectValumn;
        this._BackGroundMusic.SetValueChangedDelegate(new EZValueChangedDelegate(this.BackGroundMusic));
        this._MusicEffect.SetValueChangedDelegate(new EZValueChangedDelegate(this.MusicEffect));
        this.DissMissPkg = new int[] {
                1};
        this._DissMiss = new Dictionary<int, int[]>();
        this._DissMiss.Add(0, this.DissMissPkg);
        this.ViewNavigation(NAVIGATION_MESSAGE.TO_BACK_PANEL, this._DissMiss);
    }
    
    public void GameSetupBack(IUIObject obj) {
        // Detaching here means slider moves are only saved while the settings panel is open.
        this._BackGroundMusic.RemoveValueChangedDelegate(new EZValueChangedDelegate(this.BackGroundMusic));
        this._MusicEffect.RemoveValueChangedDelegate(new EZValueChangedDelegate(this.MusicEffect));
        this.SettingMgr.Dismiss();
        this.BringInPkg = new int[] {
                1};
        this._BringIn = new Dictionary<int, int[]>();
        this._BringIn.Add(0, this.BringInPkg);
        this.ViewNavigation(NAVIGATION_MESSAGE.TO_INTER_PANEL, this._BringIn);
    }
    
    public void iniDelegate() {
        // Each row overwrites the statics and replays the city audio, so with several rows the
        // last one wins. With no rows, the volumes keep their previous values and the city audio
        // is not started.
        SqliteDataReader db = ClientSqllite.db.ExecuteQuery("SELECT * FROM TBL_GameSetting");
        while (db.Read()) {
            GameSetting.musicValumn = db.GetFloat(db.GetOrdinal("Music"));
            GameSetting.effectValumn = db.GetFloat(db.GetOrdinal("Volumn"));
            this._CityAudioMgr.City.Play();
            this._CityAudioMgr.City.volume = GameSetting.musicValumn;
            this._CityAudioMgr.World.volume = GameSetting.musicValumn;
            this._CityAudioMgr.GetTaskResult.volume = GameSetting.effectValumn;
            this._CityAudioMgr.GoldAndEquip.volume = GameSetting.effectValumn;
            this._CityAudioMgr.NormalButton.volume = GameSetting.effectValumn;
            this._CityAudioMgr.UserLevelUp.volume = GameSetting.effectValumn;
        }
    }
    
    public void BackGroundMusic(IUIObject obj) {
        GameSetting.musicValumn = this._BackGroundMusic.Value;
        // The invariant culture keeps a dot as the decimal separator in the SQL, e.g. 0.5 rather
        // than 0,5. With no WHERE clause, every row of the table receives the value.
        ClientSqllite.db.ExecuteQuery((("UPDATE TBL_GameSetting SET Music=" + GameSetting.musicValumn.ToString(CultureInfo.InvariantCulture)) + string.Empty));
        this._CityAudioMgr.UpdateAudio();
    }
    
    public void MusicEffect(IUIObject obj) {
        GameSetting.effectValumn = this._MusicEffect.Value;
        ClientSqllite.db.ExecuteQuery((("UPDATE TBL_GameSetting SET Volumn =" + GameSetting.effectValumn.ToString(CultureInfo.InvariantCulture)) + string.Empty));
        this._CityAudioMgr.UpdateAudio();
    }
    
    private void Update() {
        // The Android back key opens the same quit confirmation as QuitGame.
        if (((Application.platform == RuntimePlatform.Android) 
                    && Input.GetKeyDown(KeyCode.Escape))) {
            this._SeetingEnterMgr.BringIn("SeetingEnterPanel");
            this._Text.Text = "确定要退出游戏吗?";
            this._EnterButton.Data = 0;
        }
        if (((Application.platform == RuntimePlatform.Android) 
                    && Input.GetKeyDown(KeyCode.Menu))) {
            // The Android menu key forces garbage collection and unloads unused assets.
            System.GC.Collect();
            Resources.UnloadUnusedAssets();
        }
        m_pStateMachine.SMUpdate();
    }
    
    public StateMachine<GameSetting> GetFSM() {
        return m_pStateMachine;
    }
    
    public override bool HandleMessage(Telegram telegram) {
        return m_pStateMachine.HandleMessage(telegram);
    }
}
