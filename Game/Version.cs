/*
 * Two 16-bit version numbers, packed with no padding: four bytes.
 */
using System.Runtime.InteropServices;

//大厅版本
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Version
{
    public ushort VER_PLAZA_LOW;								//低版本
    public ushort VER_PLAZA_HIGH;								//高版本
}
