/// <summary>
/// 转换魔法的请求子命令：与Convm.cs的CmdToServer(1)相同
/// </summary>
public enum WSUBCODE
{
    GR_CONVMLIFE = (int)SUB_GR_REQUEST_CONVM.SUB_GR_REQUEST_CONVM,
}
