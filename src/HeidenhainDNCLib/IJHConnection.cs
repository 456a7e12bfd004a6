/*
 * Imports a COM interface for one machine connection, with a read-write name and a read-only CNC
 * type. ComImport with the GUID binds it to the native interface, so the runtime forwards every
 * member to the COM object by its DispId.
 */
namespace HeidenhainDNCLib
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 功能：机床连接
    /// </summary>
    [ComImport]
    [DefaultMember("Item")]
    [Guid("9A4222BC-CD66-49F9-BECA-91EFF53EFF68")]
    [TypeIdentifier]
    public interface IJHConnection : IEnumerable
    {
        /// <summary>
        /// 连接名称
        /// </summary>
        [DispId(6)]
        string name
        {
            // The getter and setter share DispId 6, and the string crosses as a BSTR in both
            // directions.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// 数控系统类型
        /// </summary>
        [DispId(8)]
        DNC_CNC_TYPE cncType { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
    }
}
