/// <summary>
/// View_Result_Bg（242）处理的消息11：胜负图片
/// </summary>
public enum Unpackfy_TYPE
{
    UNPACK_MORE_FROM_TOP = 11,
}
