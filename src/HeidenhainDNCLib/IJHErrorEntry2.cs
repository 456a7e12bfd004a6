/*
 * Imports a COM interface that extends IJHErrorEntry with a read-write Text property carried as a
 * BSTR.
 */
namespace HeidenhainDNCLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 功能：报警条目(扩展)
    /// </summary>
    [ComImport]
    [Guid("0CE3D73D-8CBC-45BA-BAA1-E65BA7A67364")]
    [TypeIdentifier]
    public interface IJHErrorEntry2 : IJHErrorEntry
    {
        /// <summary>
        /// 报警文本
        /// </summary>
        [DispId(5)]
        string Text
        {
            // The getter and setter share DispId 5, so both reach the same COM property.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The In attribute means the string flows only into the COM object on set.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
