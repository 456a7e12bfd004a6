/*
 * Local copies of enumerations from a COM library. Each is tagged with TypeIdentifier and the same
 * scope GUID, so the runtime treats it as equivalent to the library's own type. No member has an
 * explicit value, so each member's integer is its position counted from zero, and those integers
 * are what cross the COM boundary. The enums supply the kinds, states, modes and types used by the
 * interfaces declared beside them, such as IJHConnection.cncType and
 * IJHDataEntry2.GetPropertyValue.
 */
namespace HeidenhainDNCLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// 连接访问模式
    /// </summary>
    [TypeIdentifier("14b95319-aef9-492a-a878-ca18feb1f5bf", "HeidenhainDNCLib.DNC_ACCESS_MODE")]
    public enum DNC_ACCESS_MODE
    {
        /// <summary>
        /// DEFAULT is 0 and each following member is one higher, ending at CFGDATAACCESS as 26.
        /// Inserting or reordering any line here shifts the integer passed for every later mode.
        /// </summary>
        DNC_ACCESS_MODE_DEFAULT,
        DNC_ACCESS_MODE_USR_PRIVATE,
        DNC_ACCESS_MODE_OEM,
        DNC_ACCESS_MODE_SYS,
        DNC_ACCESS_MODE_INSPECT,
        DNC_ACCESS_MODE_DIAGNOSTICS,
        DNC_ACCESS_MODE_PLCDEBUG,
        DNC_ACCESS_MODE_USR,
        DNC_ACCESS_MODE_MONITOR,
        DNC_ACCESS_MODE_DSP,
        DNC_ACCESS_MODE_DNC,
        DNC_ACCESS_MODE_SCOPE,
        DNC_ACCESS_MODE_ALL,
        DNC_ACCESS_MODE_AUTOMATIC,
        DNC_ACCESS_MODE_PLC,
        DNC_ACCESS_MODE_IPODATAACCESS,
        DNC_ACCESS_MODE_OEM_ENCRYPTED,
        DNC_ACCESS_MODE_NONE,
        DNC_ACCESS_MODE_TESTUTILITY,
        DNC_ACCESS_MODE_SENDKEY,
        DNC_ACCESS_MODE_AXESPOSITIONSTREAMING,
        DNC_ACCESS_MODE_SPLCDATAACCESS,
        DNC_ACCESS_MODE_HWSDATAACCESS,
        DNC_ACCESS_MODE_TABLEDATAACCESS,
        DNC_ACCESS_MODE_PLCDATAACCESS,
        DNC_ACCESS_MODE_GEODATAACCESS,
        DNC_ACCESS_MODE_CFGDATAACCESS
    }

    /// <summary>
    /// 数控系统类型
    /// </summary>
    [TypeIdentifier("14b95319-aef9-492a-a878-ca18feb1f5bf", "HeidenhainDNCLib.DNC_CNC_TYPE")]
    public enum DNC_CNC_TYPE
    {
        /// <summary>
        /// Fifteen members are numbered 0 to 14 by position, so DNC_CNC_TYPE_TNC6xx_NCK is 10.
        /// IJHConnection.cncType is read as this type, so a value from the machine is interpreted
        /// by its position here.
        /// </summary>
        DNC_CNC_TYPE_ATEKM,
        DNC_CNC_TYPE_ITNC,
        DNC_CNC_TYPE_MILLPLUS,
        DNC_CNC_TYPE_MILLPLUSIT,
        DNC_CNC_TYPE_TURNPLUS,
        DNC_CNC_TYPE_MILLPLUSIT_NCK,
        DNC_CNC_TYPE_MANUALPLUS_NCK,
        DNC_CNC_TYPE_ATEKM_NCK,
        DNC_CNC_TYPE_TNC320_NCK,
        DNC_CNC_TYPE_GRINDPLUS_NCK,
        DNC_CNC_TYPE_TNC6xx_NCK,
        DNC_CNC_TYPE_AR6000_NCK,
        DNC_CNC_TYPE_CNCPILOT6xx_NCK,
        DNC_CNC_TYPE_TNC128_NCK,
        DNC_CNC_TYPE_GRINDPLUS640_NCK
    }

    /// <summary>
    /// 数据项属性种类
    /// </summary>
    [TypeIdentifier("14b95319-aef9-492a-a878-ca18feb1f5bf", "HeidenhainDNCLib.DNC_DATAENTRY_PROPKIND")]
    public enum DNC_DATAENTRY_PROPKIND
    {
        /// <summary>
        /// Ten members are numbered 0 to 9, for example DNC_DATAENTRY_PROPKIND_UNIT is 1. These are
        /// the kinds passed to IJHDataEntry2.GetPropertyValue and reported by
        /// IJHDataEntryProperty.kind.
        /// </summary>
        DNC_DATAENTRY_PROPKIND_DATA,
        DNC_DATAENTRY_PROPKIND_UNIT,
        DNC_DATAENTRY_PROPKIND_UNITTEXT,
        DNC_DATAENTRY_PROPKIND_LOWER_BOUND,
        DNC_DATAENTRY_PROPKIND_UPPER_BOUND,
        DNC_DATAENTRY_PROPKIND_DESCRIPTION,
        DNC_DATAENTRY_PROPKIND_SUBSCRIBE_CAPABILITY,
        DNC_DATAENTRY_PROPKIND_SAMPLE_CAPABILITY,
        DNC_DATAENTRY_PROPKIND_DATAWIDTH,
        DNC_DATAENTRY_PROPKIND_INITIALVALUE
    }

    /// <summary>
    /// 数据单位
    /// </summary>
    [TypeIdentifier("14b95319-aef9-492a-a878-ca18feb1f5bf", "HeidenhainDNCLib.DNC_DATA_UNIT_SELECT")]
    public enum DNC_DATA_UNIT_SELECT
    {
        /// <summary>
        /// INCH is 0 and METRIC is 1, so swapping these two lines would invert the unit selected.
        /// </summary>
        DNC_DATA_UNIT_SELECT_INCH,
        DNC_DATA_UNIT_SELECT_METRIC
    }

    /// <summary>
    /// 执行模式
    /// </summary>
    [TypeIdentifier("14b95319-aef9-492a-a878-ca18feb1f5bf", "HeidenhainDNCLib.DNC_EXEC_MODE")]
    public enum DNC_EXEC_MODE
    {
        /// <summary>
        /// Positions run 0 to 7, and DNC_EXEC_AUTOMATIC is 4. The deprecated member at 6 keeps
        /// DNC_EXEC_HANDWHEEL at 7; removing it would shift that value to 6.
        /// </summary>
        DNC_EXEC_MANUAL,
        DNC_EXEC_MDI,
        DNC_EXEC_RPF,
        DNC_EXEC_SINGLESTEP,
        DNC_EXEC_AUTOMATIC,
        DNC_EXEC_OTHER,
        DNC_EXEC_SIMULO_TURBO_DEPRECATED,
        DNC_EXEC_HANDWHEEL
    }

    /// <summary>
    /// 接口对象
    /// </summary>
    [TypeIdentifier("14b95319-aef9-492a-a878-ca18feb1f5bf", "HeidenhainDNCLib.DNC_INTERFACE_OBJECT")]
    public enum DNC_INTERFACE_OBJECT
    {
        /// <summary>
        /// Thirteen members are numbered 0 to 12, for example DNC_INTERFACE_JHFILESYSTEM is 5.
        /// </summary>
        DNC_INTERFACE_JHAUTOMATIC,
        DNC_INTERFACE_JHCONFIGURATION,
        DNC_INTERFACE_JHERROR,
        DNC_INTERFACE_JHPROCESSDATA,
        DNC_INTERFACE_JHVERSION,
        DNC_INTERFACE_JHFILESYSTEM,
        DNC_INTERFACE_JHPLC,
        DNC_INTERFACE_TNCTABLE,
        DNC_INTERFACE_JHAXESPOSITIONSTREAMING,
        DNC_INTERFACE_JHDATAACCESS,
        DNC_INTERFACE_JHTEST,
        DNC_INTERFACE_JHTRACE,
        DNC_INTERFACE_JHVIRTUALMACHINE
    }

    /// <summary>
    /// 连接状态
    /// </summary>
    [TypeIdentifier("14b95319-aef9-492a-a878-ca18feb1f5bf", "HeidenhainDNCLib.DNC_STATE")]
    public enum DNC_STATE
    {
        /// <summary>
        /// Twelve states are numbered 0 to 11 by position. DNC_STATE_MACHINE_IS_AVAILABLE is 7 and
        /// DNC_STATE_NO_PERMISSION is 11.
        /// </summary>
        DNC_STATE_NOT_INITIALIZED,
        DNC_STATE_HOST_IS_NOT_AVAILABLE,
        DNC_STATE_HOST_IS_AVAILABLE,
        DNC_STATE_WAITING_PERMISSION,
        DNC_STATE_DNC_IS_AVAILABLE,
        DNC_STATE_MACHINE_IS_BOOTED,
        DNC_STATE_MACHINE_IS_INITIALIZING,
        DNC_STATE_MACHINE_IS_AVAILABLE,
        DNC_STATE_MACHINE_IS_SHUTTING_DOWN,
        DNC_STATE_DNC_IS_STOPPED,
        DNC_STATE_HOST_IS_STOPPED,
        DNC_STATE_NO_PERMISSION
    }

    /// <summary>
    /// 程序状态
    /// </summary>
    [TypeIdentifier("14b95319-aef9-492a-a878-ca18feb1f5bf", "HeidenhainDNCLib.DNC_STS_PROGRAM")]
    public enum DNC_STS_PROGRAM
    {
        /// <summary>
        /// Seven states are numbered 0 to 6. DNC_PRG_STS_RUNNING is 1 and DNC_PRG_STS_NOT_SELECTED
        /// is 6.
        /// </summary>
        DNC_PRG_STS_IDLE,
        DNC_PRG_STS_RUNNING,
        DNC_PRG_STS_STOPPED,
        DNC_PRG_STS_INTERRUPTED,
        DNC_PRG_STS_FINISHED,
        DNC_PRG_STS_ERROR,
        DNC_PRG_STS_NOT_SELECTED
    }
}
