namespace EZSockets
{
    /// <summary>
    /// 程序统计信息
    /// </summary>
    internal enum proNum
    {
        /// <summary>
        /// These values are item indices for the program statistics read, not bit flags, so they
        /// are never combined.
        /// </summary>
        EZNC_PRG_MAXNUM = 0,//最大零件个数
        EZNC_PRG_CURNUM = 1,//已加工零件数
        EZNC_PRG_RESTNUM = 2,//待加工零件数
        EZNC_PRG_CHARNUM = 3,//累加工时
        EZNC_PRG_RESTCHARNUM = 4,//余加工时间
    }

    /// <summary>
    /// 报警类型
    /// </summary>
    internal enum alarmType
    {
        /// <summary>
        /// Zero selects every alarm class. The others step by 0x100, so each class sits in the high
        /// byte and the low byte stays free.
        /// </summary>
        M_ALM_ALL_ALARM = 0,//所有报警信息 16进制00
        M_ALM_NC_ALARM = 0x100,//NC数控报警 16进制100
        M_ALM_STOP_CODE = 0x200,//停机代码 16进制200
        M_ALM_PLC_ALARM = 0x300,//PLC报警信息 16进制300
        M_ALM_OPE_MSG = 0x400,//操作信息 16进制400
        M_ALM_WARNING = 0x500,//警告信息 16进制500
    }

    /// <summary>
    /// 文件目录属性(EZNC_DISK_DIRTYPE/EZNC_DISK_COMMENT/EZNC_DISK_DATE/EZNC_DISK_SIZE)
    /// </summary>
    internal enum fileDir
    {
        /// <summary>
        /// These are bit flags and can be ORed: size plus date gives 0x3. DIRTYPE at 0x10000 cannot
        /// collide with the low request bits.
        /// </summary>
        EZNC_DISK_SIZE = 0x00000001,//文件大小
        EZNC_DISK_DATE = 0x00000002,//文件修改日期
        EZNC_DISK_COMMENT = 0x00000004,//文件注释，仅EZMILL支持该项目
        EZNC_DISK_DIRTYPE = 0x010000//文件为目录
    }

    /// <summary>
    /// 文件操作模式
    /// </summary>
    internal enum openFileMode
    {
        /// <summary>
        /// The zero-based order must match the controller library's mode numbers.
        /// </summary>
        EZNC_FILE_INIT = 0,//文件初始化
        EZNC_FILE_READ,//文件读
        EZNC_FILE_WRITE,//文件写
        EZNC_FILE_OVERWRITE,//复盖模式
    }

    /// <summary>
    /// 程序类型
    /// </summary>
    internal enum progType
    {
        EZNC_MAINPRG = 0,
        EZNC_SUBPRG = 1,
    }
}
