/*
 * Imports a COM collection of data entries, read by an int index and sized by Count.
 */
namespace HeidenhainDNCLib
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 功能：维护和访问JHDataEntry实例
    /// </summary>
    [Guid("1234899F-99DE-4E92-92F1-F707C0534934")]
    [TypeIdentifier]
    [ComImport]
    public interface IJHDataEntry2List : IEnumerable
    {
        /// <summary>
        /// DispId 0 marks the indexer as the COM default member, and each element comes back as an
        /// interface pointer.
        /// </summary>
        [DispId(0)]
        JHDataEntry this[[In] int lIndex] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Count is DispId 1 here but 3 in IJHConnectionList, so the IDs differ between interfaces.
        /// </summary>
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
    }
}
