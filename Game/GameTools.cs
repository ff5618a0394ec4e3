/*
 * Static helpers shared by the client. Network structs go through a temporary unmanaged buffer in
 * both directions. StructToBytes first copies the object and resizes its fixed-length arrays, so
 * Marshal accepts it. The string helpers cut text at the first NUL, and the MD5 helper returns hex
 * text as UTF-16 bytes. The scale-animation helpers wrap AnimateScale and EZAnimator and ignore a
 * null object. AutoTap feeds a synthetic tap to a control.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 工具：结构体和字节的转换，字符串，MD5，地址，按钮动画和模拟点击
/// </summary>
public class GameTools
{
    /// <summary>
    /// 字节转结构体。字节不够时其余补0，多余的字节不用
    /// </summary>
    public static object BytesToStruct(byte[] bytes, Type type)
    {
        int size = Marshal.SizeOf(type);
        byte[] buffer = new byte[size];
        // A null byte array skips the copy and yields an all-zero struct. For example, size 8 with
        // 5 input bytes copies 5, and bytes 5 to 7 stay 0.
        if (bytes != null)
        {
            Array.Copy(bytes, buffer, Math.Min(size, bytes.Length));
        }
        // The unmanaged block is freed in finally, so a throwing PtrToStructure does not leak it.
        IntPtr ptr = Marshal.AllocHGlobal(size);
        try
        {
            Marshal.Copy(buffer, 0, ptr, size);
            return Marshal.PtrToStructure(ptr, type);
        }
        finally
        {
            Marshal.FreeHGlobal(ptr);
        }
    }

    /// <summary>
    /// 结构体转字节。定长数组比声明的短时补0，长时截断
    /// </summary>
    public static byte[] StructToBytes(object obj)
    {
        // StructureToPtr rejects a ByValArray field whose length differs from its SizeConst, so
        // the arrays are fitted before the size is taken.
        obj = FitArrays(obj);
        int size = Marshal.SizeOf(obj);
        byte[] bytes = new byte[size];
        IntPtr ptr = Marshal.AllocHGlobal(size);
        try
        {
            // fDeleteOld is false because the freshly allocated block holds no earlier structure
            // to release.
            Marshal.StructureToPtr(obj, ptr, false);
            Marshal.Copy(ptr, bytes, 0, size);
        }
        finally
        {
            Marshal.FreeHGlobal(ptr);
        }
        return bytes;
    }

    //复制一份，把定长数组调整到声明的长度
    static object FitArrays(object obj)
    {
        Type type = obj.GetType();
        // A boxed value type is edited in place; a reference type is shallow-cloned through the
        // non-public MemberwiseClone, so replacing its array fields leaves the caller's object
        // untouched.
        object copy = type.IsValueType ? obj : type.GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(obj, null);
        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            object value = field.GetValue(copy);
            MarshalAsAttribute marshal = (MarshalAsAttribute)Attribute.GetCustomAttribute(field, typeof(MarshalAsAttribute));
            if (field.FieldType.IsArray && marshal != null && marshal.Value == UnmanagedType.ByValArray)
            {
                Array array = value as Array;
                // The new array has exactly SizeConst elements. For example, SizeConst 4 with 6
                // elements keeps elements 0 to 3, while 2 elements or null leave the rest at the
                // element type's default.
                Array fitted = Array.CreateInstance(field.FieldType.GetElementType(), marshal.SizeConst);
                for (int i = 0; array != null && i < Math.Min(array.Length, fitted.Length); i++)
                {
                    object item = array.GetValue(i);
                    // Elements that are neither primitive nor enum, such as nested structs, are
                    // fitted recursively before they are stored.
                    fitted.SetValue(item != null && !item.GetType().IsPrimitive && !item.GetType().IsEnum ? FitArrays(item) : item, i);
                }
                field.SetValue(copy, fitted);
            }
            else if (value != null && field.FieldType.IsValueType && !field.FieldType.IsPrimitive && !field.FieldType.IsEnum)
            {
                // GetValue returned a boxed copy of the nested struct, so the fitted copy must be
                // written back with SetValue.
                field.SetValue(copy, FitArrays(value));
            }
        }
        return copy;
    }

    /// <summary>
    /// 截到第一个'\0'
    /// </summary>
    public static string CstringZero(string text)
    {
        int end = text.IndexOf('\0');
        return end < 0 ? text : text.Substring(0, end);
    }

    /// <summary>
    /// UTF-16字节，最多length个字符，截到第一个'\0'
    /// </summary>
    public static string CstringZero(byte[] bytes, int length)
    {
        // length counts UTF-16 characters, so it is doubled to get bytes, and count - count % 2
        // drops a trailing odd byte. For example, 9 bytes with length 32 gives count 9; 8 bytes
        // are decoded into 4 characters.
        int count = Math.Min(bytes.Length, length * 2);
        return CstringZero(Encoding.Unicode.GetString(bytes, 0, count - count % 2));
    }

    /// <summary>
    /// 密码的MD5，32位十六进制字符，UTF-16
    /// </summary>
    public static byte[] createMd5(string password)
    {
        byte[] hash;
        using (MD5 md5 = MD5.Create())
        {
            // The hash input is UTF-8. The 32 lowercase hex digits from x2 are returned as 64
            // UTF-16 bytes.
            hash = md5.ComputeHash(Encoding.UTF8.GetBytes(password));
        }
        StringBuilder hex = new StringBuilder();
        foreach (byte b in hash)
        {
            hex.Append(b.ToString("x2"));
        }
        return Encoding.Unicode.GetBytes(hex.ToString());
    }

    /// <summary>
    /// IPv4地址，最低字节在前
    /// </summary>
    public static string intToString(uint address)
    {
        // For example, 0x0100007F gives 127.0.0.1.
        return (address & 0xFF) + "." + ((address >> 8) & 0xFF) + "." + ((address >> 16) & 0xFF) + "." + ((address >> 24) & 0xFF);
    }

    //4字节，低位在前
    public static int bytesToUint(byte[] bytes)
    {
        // Byte order follows BitConverter, which uses the machine's endianness. The uint is cast
        // to int, so values above int.MaxValue come out negative.
        return (int)BitConverter.ToUInt32(bytes, 0);
    }

    //2字节，低位在前
    public static int bytes_to_Uint16(byte[] bytes)
    {
        return BitConverter.ToUInt16(bytes, 0);
    }

    /// <summary>
    /// 点击动画：放大再缩回
    /// </summary>
    public static void DoAnimation(GameObject obj)
    {
        // With enlarge 1 and shrink 0, the object starts at 1.2 times its current scale and ends
        // at its current scale.
        DoAnimation(obj, 1f, 0f);
    }

    /// <summary>
    /// 放大enlarge成，再缩回到原大小加shrink成
    /// </summary>
    public static void DoAnimation(GameObject obj, float enlarge, float shrink)
    {
        if (obj == null)
        {
            return;
        }
        Vector3 scale = obj.transform.localScale;
        // FromTo over 0.2 s from scale × (1 + 0.2·enlarge) to scale × (1 + 0.2·shrink). For
        // example, enlarge 1 and shrink 0.5 run from 1.2× to 1.1× of the scale read now.
        AnimateScale.Do(obj, EZAnimation.ANIM_MODE.FromTo, scale * (1f + 0.2f * enlarge), scale * (1f + 0.2f * shrink), EZAnimation.linear, 0.2f);
    }

    /// <summary>
    /// 从from缩放到to，用时duration秒，延时delay秒开始
    /// </summary>
    public static void DoAnimation(GameObject obj, Vector3 from, Vector3 to, float duration, float delay)
    {
        if (obj == null)
        {
            return;
        }
        AnimateScale.Do(obj, EZAnimation.ANIM_MODE.FromTo, from, to, EZAnimation.linear, duration, delay, null, null);
    }

    /// <summary>
    /// 停止点击动画，恢复大小
    /// </summary>
    public static void DoAnimationReset(GameObject obj, float enlarge, float shrink)
    {
        if (obj == null)
        {
            return;
        }
        EZAnimator.instance.Stop(obj);
        // The scale is rebuilt from Vector3.one, not from the scale before the animation, so every
        // axis ends at 1 + 0.2·shrink; for example, shrink 0.5 gives 1.1.
        obj.transform.localScale = Vector3.one * (1f + 0.2f * shrink);
    }

    /// <summary>
    /// 模拟点击一个控件（新手引导用）
    /// </summary>
    public static void AutoTap(IUIObject control)
    {
        // Only evt is set, and the other pointer fields keep their default values when OnInput
        // receives them.
        POINTER_INFO ptr = new POINTER_INFO();
        ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
        control.OnInput(ptr);
    }

    /// <summary>
    /// The button is passed straight to AutoTap, so it is tapped the same way as any other
    /// IUIObject.
    /// </summary>
    public static void AutoUIBtnChangePanel(UIBtnChangePanel button)
    {
        AutoTap(button);
    }
}
