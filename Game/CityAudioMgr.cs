/*
 * Sets the volumes of two background audio sources and four effect sources from the
 * TBL_GameSetting table in the local SQLite database, and switches between the background sources.
 * Awake publishes the component through the static instance field. Start then runs initAudio,
 * which copies the Music and Volumn columns into the shared static GameSetting values, starts the
 * City track, and gives City and World the music volume and the other four sources the effect
 * volume. UpdateAudio repeats the read so that changed settings take effect, and OpenCity and
 * OpenWorld mute and stop one background source before unmuting and playing the other.
 */
using UnityEngine;
using Mono.Data.Sqlite;
public class CityAudioMgr : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so a component that runs Awake later replaces the reference held by an
    /// earlier one.
    /// </summary>
    public static CityAudioMgr instance;
    public AudioSource City;
    public AudioSource GetTaskResult;
    public AudioSource GoldAndEquip;
    public AudioSource NormalButton;
    public AudioSource UserLevelUp;
    public AudioSource World;
#region UnityMethod
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        initAudio();
    }
    #endregion

    public GameSetting _GameSetting;
    public void initAudio()
    {


        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("SELECT * FROM TBL_GameSetting");
        float Music = 0;
        float Sound = 0;
        int LockSlave = 0;

        // Each row overwrites the shared GameSetting values, so with several rows the last row
        // wins. With no rows, the values GameSetting already holds are applied below unchanged.
        while (reader.Read())
        {
            

            GameSetting.musicValumn = reader.GetFloat(reader.GetOrdinal("Music"));
            GameSetting.effectValumn = reader.GetFloat(reader.GetOrdinal("Volumn"));
        }
        Debug.LogWarning("GameSetting.musicValumn  " + GameSetting.musicValumn+" "+GameSetting.effectValumn);
        // Only City is started here; World begins playing only when OpenWorld calls
        // openWorldSource.
        City.Play();
        City.volume = GameSetting.musicValumn;
        World.volume = GameSetting.musicValumn;
        GetTaskResult.volume = GameSetting.effectValumn;
        GoldAndEquip.volume = GameSetting.effectValumn;
        NormalButton.volume = GameSetting.effectValumn;
        UserLevelUp.volume = GameSetting.effectValumn;
    }

    public void UpdateAudio()
    {
        SqliteDataReader reader = ClientSqllite.db.ExecuteQuery("SELECT * FROM TBL_GameSetting");
        float Music = 0;
        float Sound = 0;
        int LockSlave = 0;

        // Unlike initAudio, the volumes are set inside the loop, so with no rows every source
        // keeps its current volume and nothing is started.
        while (reader.Read())
        {
            

            GameSetting.musicValumn = reader.GetFloat(reader.GetOrdinal("Music"));
            GameSetting.effectValumn = reader.GetFloat(reader.GetOrdinal("Volumn"));

            City.volume = GameSetting.musicValumn;
            World.volume = GameSetting.musicValumn;
            GetTaskResult.volume = GameSetting.effectValumn;
            GoldAndEquip.volume = GameSetting.effectValumn;
            NormalButton.volume = GameSetting.effectValumn;
            UserLevelUp.volume = GameSetting.effectValumn;
        }
    
    }
    public void OpenCity()
    {

        // Closing the other source first means only one background track plays at a time.
        closeWorldSource();
        openCitySource();
    }
    public void OpenWorld()
    {

        closeCitySource();
        openWorldSource();
    }
    public void OpenGetTaskResult()
    {

        GetTaskResult.Play();
    }
    public void OpenGoldAndEquip()
    {
        GoldAndEquip.Play();
    }
    public void OpenNormalButton()
    {
        NormalButton.Play();
    }
    public void OpenUserLevelUp()
    {
        UserLevelUp.Play();
    }

    void openCitySource()
    {
        City.mute = false;
        City.Play();
    }
    void openGetTaskResultSource()
    {

    }
    void openGoldAndEquipSource()
    {
    }
    void openNormalButtonSource()
    {
    }
    void openUserLevelUpSource()
    {
    }
    void openWorldSource()
    {
        World.mute = false;
        World.Play();
    }

    public void closeCitySource()
    {
        City.mute = true;
        City.Stop();
    }
    void closenGetTaskResultSource()
    {
    }
    void closeGoldAndEquipSource()
    {
    }
    void closeNormalButtonSource()
    {
    }
    void closeUserLevelUpSource()
    {
    }
    void closeWorldSource()
    {
        World.mute = true;
        World.Stop();
    }


}
