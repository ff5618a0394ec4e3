/// <summary>
/// 对话框类型（对话实体1004不读它），与其他dialogue调用的100相同
/// </summary>
public enum ResDialogue
{
    RES_DIALOGUE_ZZ = 100,
}
