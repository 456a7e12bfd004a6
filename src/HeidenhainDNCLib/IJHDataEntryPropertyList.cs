/*
 * Imports a COM collection of IJHDataEntryProperty items, read by an int index and sized by Count.
 */
namespace HeidenhainDNCLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 功能：维护和访问JHDataEntryProperty实例
    /// </summary>
    [ComImport]
    [Guid("3A9203D6-6576-4524-8A41-ACDF550E3F25")]
    [TypeIdentifier]
    public interface IJHDataEntryPropertyList : IEnumerable
    {
        /// <summary>
        /// DispId 0 makes the indexer the default member, as seen through IDispatch.
        /// </summary>
        [DispId(0)]
        IJHDataEntryProperty this[[In] int lIndex] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Count uses DispId 1, the same as in IJHDataEntry2List.
        /// </summary>
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
    }
}
