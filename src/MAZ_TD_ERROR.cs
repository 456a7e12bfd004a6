/*
 * A sequential struct for marshaling an error record: one failure byte, three uint flag words and
 * fixed-size ByValTStr fields.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 刀具数据错误信息
/// </summary>
public struct MAZ_TD_ERROR
{
    public byte failure;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy1;
    public uint err_flg1;
    public uint err_flg2;
    public uint err_flg3;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
    public string dummy2;
}
