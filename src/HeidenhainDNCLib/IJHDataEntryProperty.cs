/*
 * Imports a COM interface for one property of a data entry. It exposes the property's kind as
 * DNC_DATAENTRY_PROPKIND and its value as an object that can be read and written.
 */
namespace HeidenhainDNCLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 功能：数据项属性
    /// </summary>
    [ComImport]
    [Guid("B2D90A79-D539-49EB-A049-F2526EF2F2D0")]
    [TypeIdentifier]
    public interface IJHDataEntryProperty
    {
        /// <summary>
        /// 属性种类
        /// </summary>
        [DispId(1)]
        DNC_DATAENTRY_PROPKIND kind { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        /// <summary>
        /// 属性值
        /// </summary>
        [DispId(3)]
        object varValue
        {
            // UnmanagedType.Struct marshals the object as a VARIANT, so the managed type received
            // depends on what the variant holds.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // On set, the managed object is converted back into a VARIANT under the same DispId 3.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }
}
