/// <summary>
/// 网络包：会话，主命令，子命令，长度，数据
/// </summary>
public class SystemPackage
{
    public SoState state;
    public ushort wMainCmdID;
    public ushort wSubCmdID;
    public ushort wDataSize;
    public byte[] dataObj;
}
