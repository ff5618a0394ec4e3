/*
 * Writes the message to Unity's Debug.Log and does nothing with the context argument.
 */
using UnityEngine;

/// <summary>
/// 调试输出
/// </summary>
public class ClientDeBug
{
    public static void gDebug(object msg, object context)
    {
        Debug.Log(msg);
    }
}
