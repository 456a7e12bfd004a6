namespace HeidenhainDNCLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 功能：数据项(扩展)
    /// </summary>
    [ComImport]
    [Guid("88B02677-F095-4592-A36D-99DD02954317")]
    [TypeIdentifier]
    public interface IJHDataEntry2 : IJHDataEntry
    {
        /// <summary>
        /// 读取指定种类的属性值
        /// </summary>
        /// <param name="kind">属性种类</param>
        /// <returns>属性值</returns>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetPropertyValue([In] DNC_DATAENTRY_PROPKIND kind);

        /// <summary>
        /// 读取子数据项列表
        /// </summary>
        /// <returns>子数据项列表</returns>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        JHDataEntry2List GetChildList();
    }
}
