// The start: the host's part of the game. For each scene it makes the objects the scene holds and sets the
// few values the scene's inspector sets, answers Application.LoadLevel by loading the named scene, runs the
// frame loop, and takes typed commands on standard input:
//   press NAME          press the control named NAME
//   type NAME TEXT      type TEXT into the field (or text) named NAME
//   wait N              run N frames
//   sleep SECONDS       run frames for that many seconds
//   message OBJECT METHOD TEXT   what a platform SDK does through UnitySendMessage: call METHOD(TEXT) on OBJECT
//   show                print what the screens show: the shown texts and the dialogs
//   quit
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;
using UnityEngine;

public class Player
{
    // Scene → its objects: a root object's name and its components; "Parent/Child" puts an object under another.
    static readonly Dictionary<string, string[][]> Scenes = new Dictionary<string, string[][]>
    {
        { "Land", new[] {
            new[] { "Main Camera", "UnityEngine.Camera" },
            new[] { "UIManager", "UIManager" },
            new[] { "GameDatas", "GameDatas" },
            new[] { "DontDes", "DontDes", "ClientToServer" },
            new[] { "DontDes/ReceiveModel", "ReceiveModel" },
            new[] { "DontDes/SocketError", "SocketError" },
            new[] { "DontDes/ScreenLock", "ScreenLock" },
            new[] { "DontDes/DialogueModel", "DialogueModel" },
            new[] { "LoginModel", "LoginModel" },
            new[] { "ServerListModel", "ServerListModel" },
            new[] { "LoginSdk", "LoginSdk" },
            new[] { "UpdateUser", "UpdateUser" },
        } },
        { "Update", new[] {
            new[] { "Main Camera", "UnityEngine.Camera" },
            new[] { "UIManager", "UIManager" },
            new[] { "UpdateDataBase", "UpdateDataBase" },
            new[] { "UpdataDataBaseBar", "UpdataDataBaseBar" },
        } },
    };

    public string host;
    public int port;
    readonly TextWriter output;

    public Player(string host, int port, TextWriter output)
    {
        this.host = host;
        this.port = port;
        this.output = output;
        PlayerLoop.SceneLoader = Load;
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    void Load(string scene)
    {
        string[][] objects;
        if (!Scenes.TryGetValue(scene, out objects))
        {
            output.WriteLine("scene " + scene + " is not in the build");
            return;
        }
        Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
        foreach (string[] spec in objects)
        {
            string name = spec[0];
            int slash = name.LastIndexOf('/');
            GameObject obj = new GameObject(slash < 0 ? name : name.Substring(slash + 1));
            if (slash >= 0)
            {
                obj.transform.parent = made[name.Substring(0, slash)].transform;
            }
            made[name] = obj;
            for (int i = 1; i < spec.Length; i++)
            {
                Type type = PlayerLoop.FindType(spec[i]);
                if (type == null)
                {
                    output.WriteLine("no component " + spec[i] + " in the build");
                    continue;
                }
                Inspector(obj.AddComponent(type));
            }
        }
    }

    // The values a scene's inspector sets.
    void Inspector(Component c)
    {
        ServerListModel list = c as ServerListModel;
        if (list != null)
        {
            list.ullcItem = PlayerLoop.Prefab("ullcItem", typeof(UIButton), typeof(SimpleSprite), typeof(SimpleSprite));
            list.serverStateTextures = new[] { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() };
        }
        LoginModel login = c as LoginModel;
        if (login != null)
        {
            login.ipaddress = host;
            login.port = port;
        }
        UpdateDataBase update = c as UpdateDataBase;
        if (update != null)
        {
            update.dbName = "GameData.db";
            GameData(update.dbName);
        }
        UpdataDataBaseBar bar = c as UpdataDataBaseBar;
        if (bar != null)
        {
            bar._Label = new GameObject("_Label").AddComponent<SpriteText>();
            bar._Label1 = new GameObject("_Label1").AddComponent<SpriteText>();
            bar._Label.transform.parent = bar._Label1.transform.parent = bar.transform;
        }
    }

    // The build ships the game-data file in StreamingAssets: it is made from its SQL text there when missing.
    static void GameData(string dbName)
    {
        string db = Path.Combine(Application.streamingAssetsPath, dbName);
        string sql = Path.ChangeExtension(db, ".sql");
        if (File.Exists(db) && File.GetLastWriteTimeUtc(db) > File.GetLastWriteTimeUtc(sql))
        {
            return;
        }
        File.Delete(db);
        using (SqliteConnection connection = new SqliteConnection("URI=file:" + db))
        {
            connection.Open();
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = File.ReadAllText(sql);
            command.ExecuteNonQuery();
        }
    }

    public void Start(string scene)
    {
        PlayerLoop.Boot(scene);
        Frames(1);
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Frame();
            Thread.Sleep(10);
        }
    }

    public void Seconds(float seconds)
    {
        float end = Time.realtimeSinceStartup + seconds;
        while (Time.realtimeSinceStartup < end)
        {
            Frames(1);
        }
    }

    // A control by its object's name, else a shown button (a list row) by its text.
    static Component Control(string name)
    {
        foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>())
        {
            if (c.gameObject.name == name && c.gameObject.activeInHierarchy && (c is IUIObject || c is SpriteText))
            {
                return c;
            }
        }
        foreach (UIButton b in UnityEngine.Object.FindObjectsOfType<UIButton>())
        {
            if (b.gameObject.activeInHierarchy && Shown(b.Text) == name)
            {
                return b;
            }
        }
        return null;
    }

    // What a text draws: EZ GUI colour tags ([#RRGGBB]) and the NULs of a fixed-size name are not drawn.
    static string Shown(string text)
    {
        return Regex.Replace(text, @"\[#[0-9A-Fa-f]{6}\]", "").TrimEnd('\0');
    }

    /// <summary>Runs one typed command; false once the player should quit.</summary>
    public bool Do(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        switch (words[0])
        {
            case "press":
                IUIObject button = Control(words[1]) as IUIObject;
                if (button == null)
                {
                    output.WriteLine("no control " + words[1]);
                    break;
                }
                POINTER_INFO ptr = new POINTER_INFO();
                ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
                button.OnInput(ptr);
                Frames(1);
                break;
            case "type":
                Component field = Control(words[1]);
                if (field == null)
                {
                    output.WriteLine("no field " + words[1]);
                    break;
                }
                field.GetType().GetProperty("Text").SetValue(field, words.Length > 2 ? words[2] : "");
                Frames(1);
                break;
            case "message":
                string[] parts = words.Length > 2 ? words[2].Split(new[] { ' ' }, 2) : new string[0];
                GameObject target = GameObject.Find(words[1]);
                if (target == null || parts.Length < 1)
                {
                    output.WriteLine("no object " + words[1]);
                    break;
                }
                target.SendMessage(parts[0], parts.Length > 1 ? parts[1] : "");
                Frames(1);
                break;
            case "wait":
                Frames(int.Parse(words[1]));
                break;
            case "sleep":
                Seconds(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "show":
                output.Write(Show());
                break;
            case "quit":
                return false;
            default:
                output.WriteLine("commands: press NAME, type NAME TEXT, message OBJECT METHOD TEXT, wait FRAMES, sleep SECONDS, show, quit");
                break;
        }
        return !Application.isQuitting;
    }

    /// <summary>The scene, the screen lock, and the texts shown: each shown text under its object's name.</summary>
    public string Show()
    {
        StringBuilder text = new StringBuilder();
        text.AppendLine("scene " + Application.loadedLevelName + (UIManager.instance != null && UIManager.instance.blockInput ? " (locked)" : ""));
        foreach (SpriteText shown in UnityEngine.Object.FindObjectsOfType<SpriteText>())
        {
            if (shown.enabled && shown.gameObject.activeInHierarchy && (shown.renderer == null || shown.renderer.enabled) && !string.IsNullOrEmpty(shown.Text))
            {
                bool dialog = false;
                for (Transform t = shown.transform; t != null; t = t.parent)
                {
                    dialog |= t.GetComponent<example>() != null;
                }
                text.AppendLine((dialog ? "dialog" : shown.gameObject.name) + ": " + Shown(shown.Text));
            }
        }
        foreach (UIButton button in UnityEngine.Object.FindObjectsOfType<UIButton>())
        {
            if (button.gameObject.activeInHierarchy && Shown(button.Text) != "")
            {
                text.AppendLine("button: " + Shown(button.Text));
            }
        }
        return text.ToString();
    }

    public static void Main(string[] args)
    {
        string host = args.Length > 0 ? args[0] : "127.0.0.1";
        int port = args.Length > 1 ? int.Parse(args[1]) : 7000;
        Player player = new Player(host, port, Console.Out);
        player.Start("Land");
        string line;
        while ((line = Console.ReadLine()) != null && player.Do(line))
        {
        }
    }
}
