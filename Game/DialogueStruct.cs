/// <summary>
/// 对话框消息的内容
/// </summary>
public struct DialogueStruct
{
    public int diaType;
    public string diaText;
}
