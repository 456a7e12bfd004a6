namespace HeidenhainDNCLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 功能：维护和访问JHConnection实例
    /// </summary>
    [Guid("72E5D2A3-1CBE-451F-A777-800060355605")]
    [TypeIdentifier]
    [ComImport]
    public interface IJHConnectionList : IEnumerable
    {
        /// <summary>
        /// 维护和访问JHConnection实例
        /// </summary>
        /// <param name="lIndex">序号</param>
        /// <returns>JHConnection实例</returns>
        [DispId(0)]
        IJHConnection this[[In] int lIndex] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// 列表元素个数
        /// </summary>
        [DispId(3)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
    }
}
