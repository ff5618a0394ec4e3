/// <summary>
/// 请求的子命令
/// </summary>
public class ACCOUNT_STATE
{
    public const int REQUEST_REGISTER_ON_MESSAGE = 1;
}
