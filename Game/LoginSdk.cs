/*
 * Starts the SDK login on Android through the current Unity activity, then turns the authorization
 * code it gets back into a logon command for the login model. Awake publishes the component as
 * _Instance. Start asks for login only while the server list is not complete.
 */
using UnityEngine;


public class LoginSdk : MonoBehaviour
{
    public static LoginSdk _Instance;

    public LoginModel _loginModel;
    void Awake()
    {
        _Instance = this;
    }

    void Start()
    {
        Init360Sdk();
    }

    public static int appId;//游戏APPID
    public static int act;//渠道参数
    public static string loginUin;//唯一标识号
    public static string sessionId;//令牌

    public void Init360Sdk()
    {
        if (!ServerListModel.IsComplete)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject playerActivityContext = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    playerActivityContext.Call("doSdkLogin");
                }
            }
        }

    }


    public void AuthorizationCode(string Code)
    {
        Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&获取   >>" + Code.Length);
        Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&获取   >>" + Code.Length);
        Debug.Log("&&&&&&&&&&&&&&&&&&&&&&&获取   >>" + Code.Length);
        CMD_GP_LogonByAccountsOn360Pt _Cmd_Logon = new CMD_GP_LogonByAccountsOn360Pt();
        // Encoding.Unicode gives two UTF-16 bytes per character, so a 20-character code fills the
        // first 40 of the 100 bytes and the rest stay zero.
        byte[] strutf8 = System.Text.Encoding.Unicode.GetBytes(Code);
        _Cmd_Logon.szAuthCode = new byte[100];
        for (int i = 0; i < strutf8.Length; i++)
        {
            _Cmd_Logon.szAuthCode[i] = (strutf8[i]);
        }
        _Cmd_Logon.dwPlazaVersion = new Version() { VER_PLAZA_LOW = 1, VER_PLAZA_HIGH = 1 };
        _loginModel.ChangeLoginFor360PlatForm(_Cmd_Logon);

    }



}
