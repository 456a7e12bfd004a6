namespace HeidenhainDNCLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 功能：数据项
    /// </summary>
    [ComImport]
    [Guid("C141C385-A752-4D06-8C19-F5D5CCDC9BE2")]
    [TypeIdentifier]
    public interface IJHDataEntry
    {
        /// <summary>
        /// 属性列表
        /// </summary>
        [DispId(5)]
        JHDataEntryPropertyList propertyList { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
