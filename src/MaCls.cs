/*
 * Declares the byte layouts, enums and entry points for talking to a controller through
 * NTIFDLL.dll. A caller opens a session with MazConnect, which writes a ushort handle through its
 * out argument. Every other import takes a ushort handle as its first argument and reads or writes
 * one of the structs below through a ref or array argument, and MazDisconnect takes the same
 * handle. Only MAZ_VERINFO has a layout attribute; the other structs get C#'s default sequential
 * layout. Their fixed-size strings and arrays must match the native offsets exactly, or every
 * later field is read from the wrong place.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Holds only nested types and static extern methods, with no instance fields, so nothing here
/// keeps state between calls.
/// </summary>
public class MaCls
{
  #region Structs
  /// <summary>
  /// Five MAZ_NCTIME blocks of 16 bytes each, 80 bytes filled in field order by
  /// MazGetAccumulatedTime, so reordering fields swaps which counter is read.
  /// </summary>
  public struct MAZ_ACCUM_TIME
  {
    public MAZ_NCTIME power_on;
    public MAZ_NCTIME auto_ope;
    public MAZ_NCTIME auto_cut;
    public MAZ_NCTIME total_cut;
    public MAZ_NCTIME total_time;
  }
  /// <summary>
  /// Under the default ANSI struct charset each ByValTStr takes exactly SizeConst bytes, one per
  /// character. Traced offsets: alarmno 0, Sound 2, dummy 3 to 8, SpeakText 8, CharName 40, BgName
  /// 56, the four flag bytes 72 to 76, dummy2 76, extmes 80, head 112, dummy3 116, message 120 to
  /// 184, so each alarm is 184 bytes.
  /// </summary>
  public struct MAZ_ALARM
  {
    public short alarmno;
    public byte Sound;
    /// <summary>
    /// These five bytes bring SpeakText to offset 8; changing SizeConst shifts every later field.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
    public string dummy;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string SpeakText;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string CharName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string BgName;
    public byte BlinkTypeLamp;
    public byte AlarmLedLight;
    public byte EmergencyStop;
    public byte ModeQuit;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string dummy2;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string extmes;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string head;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string dummy3;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string message;
  }
  /// <summary>
  /// Exactly 24 alarms of 184 bytes, 4416 bytes in all, filled by MazGetAlarm.
  /// </summary>
  public struct MAZ_ALARMALL
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24, ArraySubType = UnmanagedType.Struct)]
    public MAZ_ALARM[] alarm;
  }
  /// <summary>
  /// Same element layout as MAZ_ALARMALL with 72 entries, 13248 bytes, filled by MazGetAlarmHis.
  /// </summary>
  public struct MAZ_ALARMHIS
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 72, ArraySubType = UnmanagedType.Struct)]
    public MAZ_ALARM[] alahis;
  }
  /// <summary>
  /// A 16-byte status text followed by sixteen unsigned 16-bit values, 48 bytes, filled by
  /// MazGetAxisLoad.
  /// </summary>
  public struct MAZ_AXISLOAD
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string status;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.U2)]
    public ushort[] data;
  }
  /// <summary>
  /// Each OneAxisName is 4 bytes, so axis spans 64 bytes after the 16-byte status, 80 in all;
  /// MazGetAxisName is declared with a ref byte rather than this struct.
  /// </summary>
  public struct MAZ_AXISNAME
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string status;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.Struct)]
    public OneAxisName[] axis;
  }
  /// <summary>
  /// Two ints, 8 bytes, filled by MazGetFeed.
  /// </summary>
  public struct MAZ_FEED
  {
    public int fmin;
    public int frev;
  }
  /// <summary>
  /// Offsets: lpszComment 0 to 1568, dummy to 1572, the three UInt16 date parts 1572 to 1578,
  /// nTargetTime 1578, lProgressSec 1580, flgReversed 1584, 1588 bytes in all. Compared with
  /// MAZ_MAINTE it has a far longer comment and one extra trailing UInt32.
  /// </summary>
  public struct MAZ_LMAINTE
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1568)]
    public string lpszComment;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string dummy;
    public UInt16 uYear;
    public UInt16 uMonth;
    public UInt16 uDay;
    public short nTargetTime;
    public int lProgressSec;
    public UInt32 flgReversed;
  }
  /// <summary>
  /// gcodeType at 0, dummy1 pads to 8 so tableType lands on a 4-byte boundary, dummy2 to 16,
  /// headAxisName 16 to 32, ttpcMacType 32, dummy3 to 40; MazGetMachineType fills all 40 bytes.
  /// </summary>
  public struct MAZ_MAC_TYPE
  {
    public byte gcodeType;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy1;
    public int tableType;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string dummy2;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string headAxisName;
    public int ttpcMacType;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string dummy3;
  }
  /// <summary>
  /// lpszComment (49 bytes) and dummy fill 56 bytes, then uYear, uMonth, uDay at 56, 58, 60,
  /// nTargetTime at 62 and lProgressSec at 64, 68 bytes per entry.
  /// </summary>
  public struct MAZ_MAINTE
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
    public string lpszComment;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy;
    public UInt16 uYear;
    public UInt16 uMonth;
    public UInt16 uDay;
    public short nTargetTime;
    public int lProgressSec;
  }
  /// <summary>
  /// Twenty-two 68-byte MAZ_MAINTE entries take 1496 bytes, then the two 1588-byte MAZ_LMAINTE
  /// entries start at 1496, already a multiple of four, so MazGetMainteCheck fills 4672 bytes.
  /// </summary>
  public struct MAZ_MAINTE_CHECK
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22, ArraySubType = UnmanagedType.Struct)]
    public MAZ_MAINTE[] mainte;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.Struct)]
    public MAZ_LMAINTE[] lmainte;
  }
  /// <summary>
  /// RapidPhase 0, dummy1 1, macroMode 2 to 4, then modalS, modalF, modalM, modalAux and dummy2 as
  /// ints from 4 to 24, and modalG as forty 2-byte values from 24 to 104; MazGetModal fills it.
  /// </summary>
  public struct MAZ_MODAL_INFO
  {
    public byte RapidPhase;
    public byte dummy1;
    /// <summary>
    /// Two bytes wide, so it keeps the ints after it on offset 4.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
    public string macroMode;
    public int modalS;
    public int modalF;
    public int modalM;
    public int modalAux;
    public int dummy2;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40, ArraySubType = UnmanagedType.U2)]
    public short[] modalG;
  }
  /// <summary>
  /// Six UInt32 fields, 24 bytes, filled by MazGetNcPowerOnTime.
  /// </summary>
  public struct MAZ_NCONTIME
  {
    public UInt32 year;
    public UInt32 month;
    public UInt32 day;
    public UInt32 hour;
    public UInt32 uSec;
    public UInt32 pushChangeKindFlg;
  }
  /// <summary>
  /// Same 16-byte status prefix as MAZ_AXISLOAD, followed by sixteen 32-bit ints, 80 bytes.
  /// </summary>
  public struct MAZ_NCPOS
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string status;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.I4)]
    public int[] data;
  }
  /// <summary>
  /// Three UInt32 counters at 0, 4 and 8 and a four-byte trailing string, 16 bytes per value;
  /// MazGetRunningTime and MazGetPreparationTime fill one, MAZ_ACCUM_TIME embeds five.
  /// </summary>
  public struct MAZ_NCTIME
  {
    public UInt32 uHour;
    public UInt32 uMin;
    public UInt32 uSec;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string dummy;
  }
  /// <summary>
  /// Six 17-byte text fields, each followed by 7 filler bytes, so each pair is 24 bytes and the
  /// block 144; MazGetNCVersionInfo fills it.
  /// </summary>
  public struct MAZ_NC_VERINFO
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
    public string szMainA;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy1;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
    public string szMainB;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy2;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
    public string szLadder;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy3;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
    public string szUnitName;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy4;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
    public string szNCSerial;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy5;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
    public string szNCModel;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy6;
  }
  /// <summary>
  /// wno (33 bytes) and dummy fill 40 bytes, comment and dummy2 the next 56, type sits at 96 and
  /// dummy3 ends the block at 104; MazGetMainPro and MazGetRunningPro fill it.
  /// </summary>
  public struct MAZ_PROINFO
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
    public string wno;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
    public string comment;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy2;
    public byte type;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy3;
  }
  /// <summary>
  /// The first 104 bytes match MAZ_PROINFO field for field; linecount, blockNo and seqNo follow at
  /// 104, 112 and 120, each trailed by a 4-byte filler, giving 128 bytes for MazGetRunningPro2.
  /// </summary>
  public struct MAZ_PROINFO2
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
    public string wno;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
    public string comment;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy2;
    public byte type;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy3;
    public int linecount;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string dummy4;
    public int blockNo;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string dummy5;
    public int seqNo;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string dummy6;
  }
  /// <summary>
  /// uIndexNo 0 to 4 and dummy to 40, then the 208-byte td_common at 40 and the 136-byte td_various
  /// at 248, so each tool entry is 384 bytes.
  /// </summary>
  public struct MAZ_TD
  {
    public UInt32 uIndexNo;     //INDEX NO.
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
    public string dummy;        //etc.

    public MAZ_TD_COMMON td_common;

    public MAZ_TD_VARIOUS td_various;
  }
  /// <summary>
  /// Twenty 384-byte MAZ_TD entries, 7680 bytes; MazGetToolData reads into it and MazSetToolData
  /// sends it.
  /// </summary>
  public struct MAZ_TDALL
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public MAZ_TD[] tool;
  }
  /// <summary>
  /// The error entries of one MazSetToolData call, one for each of the twenty tools of MAZ_TDALL.
  /// </summary>
  public struct MAZ_TD_ERRORALL
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public MAZ_TD_ERROR[] error;
  }
  /// <summary>
  /// info fills the first 16 bytes, uIndexNo sits at 16, the twelve ints run from 20 to 68 and
  /// dummy ends the entry at 72. Per the field comments the lengths are microns, so 1500 stands for
  /// 1.5 mm.
  /// </summary>
  public struct MAZ_TDCOMP
  {
    public MAZ_TOOLINFO info;
    public UInt32 uIndexNo;   //INDEX NO.
    public int toolsetX;    //TOOL LENGTH COMP.(X-AXIS)(MICRON)
    public int toolsetZ;    //TOOL LENGTH COMP.(Z-AXIS)(MICRON)
    public int offsetX;     //WEAR LENGTH COMP.(X-AXIS)(MICRON)
    public int offsetY;     //WEAR LENGTH COMP.(Y-AXIS)(MICRON)
    public int offsetZ;     //WEAR LENGTH COMP.(Z-AXIS)(MICRON)
    public int lengthA;     //O.D TOOL NOSE CENTER COMP.(MICRON)
    public int lengthB;     //I.D TOOL NOSE CENTER COMP.(MICRON)
    public int radius;      //TOOL NOSE RADIUS(MICRON)
    public int LenOffset;   //TOOLLENGTH OFFSET NO. (X)
    public int RadOffset;   //TOOLLENGTH OFFSET NO. (Z)
    public int LenCompno;   //TOOL NOSE R COMPENSATION NO. (1)
    public int RadCompno;   //TOOL NOSE R COMPENSATION NO. (2)
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string dummy;
  }
  /// <summary>
  /// Twenty 72-byte MAZ_TDCOMP entries, 1440 bytes; MazGetToolDataComp reads this shape and
  /// MazSetToolDataComp writes it back.
  /// </summary>
  public struct MAZ_TDCOMPALL
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20, ArraySubType = UnmanagedType.Struct)]
    public MAZ_TDCOMP[] offset;
  }
  /// <summary>
  /// Traced offsets: exist 0, name 2, part 3, jump 4, left to dummy1 8 to 12, pkno 12, dummy2 14,
  /// lengthA to diameter 16 to 32, toolsetX 32, toolsetZ 40, rotate 48, dummy3 50, toolName 56,
  /// dummy4 65, holdno 72, lifetime 76, lifenumber 84, lifeRate 88, compno 92, idno 96, wearcomp
  /// fields 112, maxwear fields 124, model 136, teyecomp fields 160, holdlength 168, indexSpec 176,
  /// dummy7 180 to 208.
  /// </summary>
  public struct MAZ_TD_COMMON
  {
    public ushort exist;   //Tool existing or not
    public byte name;      //Type of used tool  
    public byte part;      //Tool processing area
    public int jump;       //Jumping from total tool wear display
    public byte left;      //Left-handed tool
    public byte limit;     //Limited tool
    public byte sufatr;    //Suffix
    public byte dummy1;    //Dummy
    public ushort pkno;    //Power actuated keyless hand tool
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
    public string dummy2;
    public int lengthA;     //Tool Length of Geometry Length 1
    public int lengthB;     //Tool Length of Geometry Length 2
    public int lengthC;     //Tool Length of Geometry Length 3
    public int diameter;    //Tool Diameter of Geometry Diameter
    /// <summary>
    /// A C# long is 8 bytes, unlike the 4-byte ints around it; offset 32 is already a multiple of
    /// eight, so no gap appears before it.
    /// </summary>
    public long toolsetX;    //Tool Length of Geometry X-axis
    public long toolsetZ;    //Tool Length of Geometry Z-axis
    public short rotate;      //Rotational coordinate of turret
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
    public string dummy3;
    /// <summary>
    /// Nine bytes wide; when a MAZ_TD goes out through MazSetToolData, a longer name is cut to
    /// eight characters plus the terminator.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
    public string toolName;    //DXF Tool Name
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy4;
    public short holdno;               //Number of tooling shoe holders
    public short holdtype;             //Tooling shoe holding pattern
    public int lifetime;               //Maximum CIR
    public int usetime;                //Current tool wear (TIME)
    public ushort lifenumber;           //Maximum number of times
    public ushort usenumber;            //Current tool wear (number of times)
    public int lifeRate;               //Standard Tool Life estimation fudge (%)
    public int compno;                 //No.
    /// <summary>
    /// Eleven bytes wide, so an outgoing ID keeps at most ten characters before the terminator.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
    public string idno;                //ID NO
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
    public string dummy5;
    public int wearcompX;       //Tool Length of wear comp X-axis
    public int wearcompZ;       //Tool Length of wear comp Z-axis
    public int wearcompY;       //Tool Length of wear comp Y-axis
    public int maxwearX;        //Tool Length of max wear X-axis
    public int maxwearZ;        //Tool Length of max wear Z-axis
    public int maxwearY;        //Tool Length of max wear Y-axis
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
    public string model;        //Tool model
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy6;
    public int teyecompX;  //Tool Length of tool eye comp X-axis
    public int teyecompZ;  //Tool Length of tool eye comp Z-axis
    public int holdlength;        //Length from last axis center face of holder to holding end face
    public int holddiam;     //Holder holding diameter
    public int indexSpec;         //For index specification
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 28)]
    public string dummy7;
  }
  /// <summary>
  /// td_general (64 bytes) comes first, then cutang at 64, edgang 68, dummy1 to 80, holdwidth1 and
  /// holdwidth2 at 80 and 84, dummy2 to 92, twidth 92, lbbno 96 and dummy3 up to 136.
  /// </summary>
  public struct MAZ_TD_GENERAL
  {
    public MAZ_TD_TURNING_COMMON td_general;
    public int cutang;       //Tool cutting edge angle(For lathe “acute angle” for boring tool)
    public int edgang;       //Tool Edge Length of Tool Edge
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
    public string dummy1;
    public int holdwidth1;   //Holder holding width#1
    public int holdwidth2;   //Holder holding width#2
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string dummy2;
    public int twidth;       //Tool Width (when Grooving no change)
    public byte lbbno;       //Holder holding method bit pattern
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 39)]
    public string dummy3;
  }
  /// <summary>
  /// angle 0, index_select 2, dummy1 3, the six ints from 4 to 28 and dummy2 to 64.
  /// </summary>
  public struct MAZ_TD_TURNING_COMMON
  {
    public short angle;             // Tool angle(turret angle value[when tool exchange index is specified])
    public byte index_select;       //Tool exchange index specification
    /// <summary>
    /// One byte leaves room only for the terminator when written out, but the byte itself keeps
    /// easycompX at offset 4.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
    public string dummy1;
    public int easycompX;  //Turret easy tool length comp(X axis)
    public int easycompZ;  //Turret easy tool length comp(Z axis)
    public int easycompY;  //Turret easy tool length comp(B axis) for Lathe Type S,H type2
    public int conscompX;   //Turret continuous tool length comp(X axis)
    public int conscompZ;   //Turret continuous tool length comp(Z axis)
    public int conscompY;   //Turret continuous tool length comp(B axis) for Lathe Type S,H type2
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 36)]
    public string dummy2;
  }
  /// <summary>
  /// Wraps only td_general, so it is exactly the 136 bytes of MAZ_TD_GENERAL.
  /// </summary>
  public struct MAZ_TD_VARIOUS
  {
    public MAZ_TD_GENERAL td_general;
  }
  /// <summary>
  /// info 16 bytes, then five UInt32 values from 16 to 36 and dummy to 40.
  /// </summary>
  public struct MAZ_TLIFE
  {
    public MAZ_TOOLINFO info;
    public UInt32 toolLifeReversed1;
    public UInt32 toolLifeReversed2;
    public UInt32 toolLifeReversed3;
    public UInt32 clif;
    public UInt32 cuse;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string dummy;
  }
  /// <summary>
  /// Twenty 40-byte entries, 800 bytes, filled by MazGetToolLife.
  /// </summary>
  public struct MAZ_TLIFEALL
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20, ArraySubType = UnmanagedType.Struct)]
    public MAZ_TLIFE[] toolLife;
  }
  /// <summary>
  /// type plus nine ints, 40 bytes, read and written in place by MazGetToolOffsetComp and
  /// MazSetToolOffsetComp.
  /// </summary>
  public struct MAZ_TOFFCOMP
  {
    public int type;
    public int offset1;
    public int offset2;
    public int offset3;
    public int offset4;
    public int offset5;
    public int offset6;
    public int offset7;
    public int offset8;
    public int offset9;
  }
  /// <summary>
  /// type 0, dummy1 to 8, the four ushort counts 8 to 16, toffSysVar 16 and dummy2 to 24;
  /// MazGetToolOffsetInfo fills it.
  /// </summary>
  public struct MAZ_TOFFINFO
  {
    public int type;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string dummy1;
    public ushort toffNum1;
    public ushort toffNum2;
    public ushort toffNum3;
    public ushort toffNum4;
    public byte toffSysVar;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy2;
  }
  /// <summary>
  /// toolNo 0, suffix through attribute 2 to 6, dummy 6. value is an int and needs 4-byte
  /// alignment, so the marshaller leaves an unnamed byte at 7 and places value at 8, with dummy2
  /// ending the block at 16. MAZ_TDCOMP and MAZ_TLIFE embed it first, and MazGetCurrentTool fills
  /// one alone.
  /// </summary>
  public struct MAZ_TOOLINFO
  {
    public ushort toolNo;
    public byte suffix;
    public byte sufatr;
    public byte name;
    public byte part;
    public byte attribute;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
    public string dummy;
    public int value;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string dummy2;
  }
  /// <summary>
  /// Four 16-byte feed entries (64 bytes), sixteen 176-byte axis entries from 64 to 2880 and eight
  /// more in reserved, 4288 bytes for MazGetAxisInfo.
  /// </summary>
  public struct MTC_AXIS_INFO
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.Struct)]
    public MTC_COMP_FEED_INFO[] composited_feedrate;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.Struct)]
    public MTC_ONE_AXIS_INFO[] axis;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.Struct)]
    public MTC_ONE_AXIS_INFO[] reserved;
  }
  /// <summary>
  /// isValid and dummy fill 8 bytes, so feed, a double, starts aligned at 8; 16 bytes per entry.
  /// </summary>
  public struct MTC_COMP_FEED_INFO
  {
    public byte isValid;

    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy;

    public double feed;
  }
  /// <summary>
  /// dummy 1, axis_name 2 to 6, dummy1 to 8, then pos, mc_pos, load and feed as doubles at 8, 16,
  /// 24, 32 and seventeen filler doubles up to 176.
  /// </summary>
  public struct MTC_ONE_AXIS_INFO
  {
    public byte isValid;	// 1 only if the rest is valid
    public byte dummy;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string axis_name;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
    public string dummy1;

    public double pos;
    public double mc_pos;
    public double load;
    public double feed;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17, ArraySubType = UnmanagedType.R8)]
    public double[] dummy2;
  }
  /// <summary>
  /// isValid and dummy 0 to 8, the five ints 8 to 28, wno_string at 28 and subwno_string at 61 (33
  /// bytes each), wno_comment at 94 and subwno_comment at 143 (49 each), dummy3 from 192 to 236.
  /// Program numbers come both as ints and as text.
  /// </summary>
  public struct MTC_ONE_PROGRAM_INFO
  {
    public byte isValid;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy;
    public int wno;
    public int subwno;
    public int blockno;
    public int seqno;
    public int unitno;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
    public string wno_string;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
    public string subwno_string;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
    public string wno_comment;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
    public string subwno_comment;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 44)]
    public string dummy3;
  }
  /// <summary>
  /// Traced: ncmode 8, ncsts 10, tno 12, suffix 14, sufattr 15, figA 16, figB 18, toolLife 20,
  /// toolLifeRemain 24, the three overrides 28 to 34, almno 34, the colors at 36 and 40, prtcnt 44,
  /// prtcnt_clamp 46, the three times 48 to 60, dummy3 60 to 172.
  /// </summary>
  public struct MTC_ONE_RUNNING_INFO
  {
    public byte isValid;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
    public string dummy;
    public short ncmode;        // NC mode (MAIN,MDI,EDIT,EDIT2)
    public short ncsts;         // NC status (RESET,RUN,STOP,HOLD)
    public short tno;           // current tool data number
    public byte suffix;         // tool data suffix
    public byte sufattr;        // tool data suffix attribute
    public short figA;          // R-side tool diameter
    public short figB;          // F-side tool diameter
    public int toolLife;        // CIR (sec)
    public int toolLifeRemain;  // Remaining CIR (sec)
    public short sp_override;   // spindle override %
    public short ax_override;   // axis override %
    public short rpid_override; // rapid override % 
    public short almno;         // alarm code number
    public int alm_fore_color;  // alarm message text foreground color
    public int alm_back_color;  // alarm message text backgroung color
    public short prtcnt;        // parts count
    public short prtcnt_clamp;  // part count for clamp/unclamp
    public int autotim;         // auto operation time (sec or msec)
    public int cuttim;          // auto cutting time (sec or msec)
    public int totaltim;        // total time (sec or msec)
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 112)]
    public string dummy3;
  }
  /// <summary>
  /// dummy 2 to 8, rpm, load and temp as doubles from 8 to 32, seventeen filler doubles up to 168.
  /// </summary>
  public struct MTC_ONE_SPINDLE_INFO
  {
    public byte isValid;	// 0 only if the rest is invalid
    public byte type;	// 0 if the spindle is main, 1 if second, etc.

    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
    public string dummy;
    public double rpm;
    public double load;   // percent
    public double temp;   // temperature
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17, ArraySubType = UnmanagedType.R8)]
    public double[] dummy2;
  }
  /// <summary>
  /// Four 236-byte entries in prog_info plus two in dummy, 1416 bytes passed to MazGetProgramInfo.
  /// </summary>
  public struct MTC_PROGRAM_INFO
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.Struct)]
    public MTC_ONE_PROGRAM_INFO[] prog_info;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.Struct)]
    public MTC_ONE_PROGRAM_INFO[] dummy;
  }
  /// <summary>
  /// Four 172-byte entries in run_info plus two in dummy, 1032 bytes passed to MazGetRunningInfo.
  /// </summary>
  public struct MTC_RUNNING_INFO
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.Struct)]
    public MTC_ONE_RUNNING_INFO[] run_info;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.Struct)]
    public MTC_ONE_RUNNING_INFO[] dummy;
  }
  /// <summary>
  /// Eight 168-byte entries in sp_info plus four in dummy, 2016 bytes passed to MazGetSpindleInfo.
  /// </summary>
  public struct MTC_SPINDLE_INFO
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.Struct)]
    public MTC_ONE_SPINDLE_INFO[] sp_info;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.Struct)]
    public MTC_ONE_SPINDLE_INFO[] dummy;
  }
  /// <summary>
  /// One 4-byte text; sixteen of them form MAZ_AXISNAME.axis.
  /// </summary>
  public struct OneAxisName
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
    public string axisname;
  }
  /// <summary>
  /// Carries no MarshalAs attributes, so it is a managed-only record pairing a name and text with
  /// an int.
  /// </summary>
  private struct NamedValue
  {
    public string name;
    public string text;
    public int value;
  }
  #endregion
  #region Enums
  /// <summary>
  /// An enum field left unset reads 0, so a default AVAILABLESTATES is AVAILABLE, while a default
  /// AlarmLevels or ConditionStates is UNAVAILABLE.
  /// </summary>
  public enum AVAILABLESTATES
  {
    AVAILABLE = 0,
    UNAVAILABLE = 1
  }
  public enum AlarmLevels
  {
    UNAVAILABLE = 0,
    NORMAL = 1,
    WARNING = 2,
    FAULT = 3
  }
  public enum ConditionStates
  {
    UNAVAILABLE = 0,
    LOW = 1,
    NORMAL = 2,
    HIGH = 3
  }
  /// <summary>
  /// UNAVAILABLE is 4 and EDIT follows at 5, so a range test such as value &gt;= UNAVAILABLE also
  /// catches EDIT; compare for equality instead.
  /// </summary>
  public enum Controller_Modes
  {
    AUTOMATIC = 0,
    MANUAL = 1,
    MANUAL_DATA_INPUT = 2,
    SEMI_AUTOMATIC = 3,
    UNAVAILABLE = 4,
    EDIT = 5
  }
  /// <summary>
  /// UnKnown closes the list at 5, as Unknown does at 9 in MachineTypes.
  /// </summary>
  public enum Controltype
  {
    MATRIX2 = 0,
    SMART = 1,
    SMOOTHX = 2,
    SMOOTHG = 3,
    SMOOTHC = 4,
    UnKnown = 5
  }
  public enum DOORSTATES
  {
    OPEN = 0,
    UNLATCHED = 1,
    CLOSED = 2,
    UNAVAILABLE = 3
  }
  public enum EMERGENCYSTOPSTATES
  {
    ARMED = 0,
    TRIGGERED = 1,
    UNAVAILABLE = 2
  }
  /// <summary>
  /// Values are implicit: Slot0 is 0 and each name adds one, up to Slot10 = 10.
  /// </summary>
  private enum Slot
  {
    Slot0,
    Slot1,
    Slot2,
    Slot3,
    Slot4,
    Slot5,
    Slot6,
    Slot7,
    Slot8,
    Slot9,
    Slot10
  }
  /// <summary>
  /// UNAVAILABLE is 5, with PROGRAM_COMPLETED, PROGRAM_STOPPED and OPTIONAL_STOP after it at 6 to
  /// 8, so the highest value does not mean unavailable.
  /// </summary>
  public enum ExecutionStates
  {
    READY = 0,
    ACTIVE = 1,
    INTERRUPTED = 2,
    FEED_HOLD = 3,
    STOPPED = 4,
    UNAVAILABLE = 5,
    PROGRAM_COMPLETED = 6,
    PROGRAM_STOPPED = 7,
    OPTIONAL_STOP = 8
  }
  public enum FeedMode_enum
  {
    Asynch = 0,
    Synch = 1,
    Inverse = 2,
    UNAVAILABLE = 3
  }
  public enum FunctionalModes
  {
    SETUP = 0,
    TEARDOWN = 1,
    PRODUCTION = 2,
    MAINTENANCE = 3,
    PROCESSDEVELOPMENT = 4,
    UNAVAILABLE = 5
  }
  public enum MachineTypes
  {
    INTH = 0,
    INTV = 1,
    INTJ = 2,
    INTI = 3,
    Variaxis = 4,
    Versatech = 5,
    Lathe = 6,
    Mill = 7,
    HQRMPX = 8,
    Unknown = 9
  }
  public enum PATHMODES
  {
    SYNCHRONOUOS = 0,
    MIRROR = 1,
    INDEPENDENT = 2,
    UNAVAILABLE = 3
  }
  public enum RotaryModes
  {
    SPINDLE = 0,
    INDEX = 1,
    CONTOUR = 2,
    UNAVAILABLE = 3
  }
  /// <summary>
  /// Mill kinds run 0x1 to 0x13 (1 to 19) and lathe kinds 0x21 to 0x2b (33 to 43), leaving 0x14 to
  /// 0x20 unnamed. Every value fits in a byte, like the name fields of MAZ_TOOLINFO and
  /// MAZ_TD_COMMON; casting a byte outside these sets gives an enum value with no name.
  /// </summary>
  public enum ToolNames
  {
    //Mill
    Non_significant = 0x0,
    Spot = 0x1,
    Drill = 0x2,
    Reamer = 0x3,
    Tap_M = 0x4,
    Tap_U = 0x5,
    Tap_PT = 0x6,
    Tap_PF = 0x7,
    Tap_PS = 0x8,
    Tap_special = 0x9,
    Back_spot_facing = 0xa,
    Boring = 0xb,
    Back_boring = 0xc,
    Chamfer = 0xd,
    Face_mill = 0xe,
    End_mill = 0xf,
    Special_cutter = 0x10,
    Chips_vacuum = 0x11,
    Touch_sensor = 0x12,
    Ball_end_mill = 0x13,

    //Lathe
    Turning = 0x21,
    Grooving = 0x22,
    Threading = 0x23,
    Turning_drill = 0x24,
    Turning_tap_M = 0x25,
    Turning_tap_U = 0x26,
    Turning_tap_PT = 0x27,
    Turning_tap_PF = 0x28,
    Turning_tap_PS = 0x29,
    Turning_tap_special = 0x2a,
    Turning_special = 0x2b
  }
  /// <summary>
  /// Lathe parts are 0x0 to 0x5 and mill parts 0x11 to 0x19 (17 to 25); Non_significant is the only
  /// member with value 0.
  /// </summary>
  public enum ToolParts
  {
    //Lathe
    Non_significant = 0x0,
    Outer_diameter = 0x1,
    Inner_diameter = 0x2,
    Face_end = 0x3,
    Inner_diameter_Back = 0x4,
    Face_end_Back = 0x5,
    
    //Mill
    One = 0x11,
    Two = 0x12,
    Three = 0x13,
    Four = 0x14,
    Five = 0x15,
    Six = 0x16,
    Seven = 0x17,
    Eight = 0x18,
    Nine = 0x19
  }
  /// <summary>
  /// Inch is 0, so a default UnitOfMeasure reads Inch.
  /// </summary>
  public enum UnitOfMeasure
  {
    Inch = 0,
    Metric = 1
  }
  #endregion
  #region "DLL Imports"
  /// <summary>
  /// Returns a short status and writes the session handle through FlibHndl. ip is marshalled AsAny,
  /// so its native form follows the runtime type passed, with strings sent as ANSI under
  /// CharSet.Ansi. ExactSpelling makes the runtime bind this exact entry name without probing A or
  /// W variants. SetLastError is set here and on the next five imports only, so
  /// Marshal.GetLastWin32Error reflects just those six calls.
  /// </summary>
  [DllImport("NTIFDLL.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
  public static extern short MazConnect(out ushort FlibHndl, [In,MarshalAs(UnmanagedType.AsAny)] object ip, ushort port, int timeout);
  [DllImport("NTIFDLL.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
  public static extern int MazDisconnect(ushort flibHndl);
  /// <summary>
  /// A ref byte sends only an address and no size, so the memory behind that byte must be as large
  /// as whatever the native side writes.
  /// </summary>
  [DllImport("NTIFDLL.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]   
  public static extern int MazGetAxisName(ushort flibHndl, ref byte alldata);
  [DllImport("NTIFDLL.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
  public static extern int MazGetToolDataNum(ushort flibHndl, ushort head, ref int tdnum);
  /// <summary>
  /// The 7680-byte MAZ_TDALL is copied to native memory and copied back when the call returns.
  /// </summary>
  [DllImport("NTIFDLL.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
  public static extern int MazGetToolData(ushort flibHndl, ushort param1, ushort param2, ref MAZ_TDALL param3);
  /// <summary>
  /// [In, Out] makes the marshaller copy each MAZ_TD into native memory and copy the results back
  /// into the same managed array. The overload further down differs only in taking one ref MAZ_TD,
  /// so the argument type picks which declaration binds.
  /// </summary>
  [DllImport("NTIFDLL.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]   
  public static extern int MazGetAllToolData(ushort flibHndl, ushort param1, int param2, [Out, In]MAZ_TD[] param3);
  /// <summary>
  /// From here on the imports set no CharSet, ExactSpelling or SetLastError, so string arguments
  /// rely on their explicit LPStr attributes and no last error is captured.
  /// </summary>
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetRunMode(ushort flibHndl, ushort param1, ref short param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetSpindleLoad(ushort flibHndl, ushort param1, ref ushort param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetOrderSpindleRev(ushort flibHndl, ushort param1, ref int param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetCurrentSpindleRev(ushort flibHndl, ushort param1, ref int param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetFeedOverRide(ushort flibHndl, ushort param1, ref ushort param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetCurrentTool(ushort flibHndl, ushort param1, ref MAZ_TOOLINFO param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetPartsCount(ushort flibHndl, ushort param1, ref int param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetRunningSts(ushort flibHndl, ushort param1, ref short param2);
  /// <summary>
  /// Both strings go in only, as null-terminated ANSI text.
  /// </summary>
  [DllImport("NTIFDLL.dll")]
  public static extern int MazReceiveProgram(ushort flibHndl, [In, MarshalAs(UnmanagedType.LPStr)] string param1, [In, MarshalAs(UnmanagedType.LPStr)] string param2, short param3);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazSendProgram(ushort flibHndl, [In, MarshalAs(UnmanagedType.LPStr)] string param1, [In, MarshalAs(UnmanagedType.LPStr)] string param2, short param3);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazSendProgram2(ushort flibHndl, [In, MarshalAs(UnmanagedType.LPStr)] string param1, [In, MarshalAs(UnmanagedType.LPStr)] string param2, short param3, short param4);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazDeleteProgram(ushort flibHndl, [In, MarshalAs(UnmanagedType.LPStr)] string param1);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazSetMainPro(ushort flibHndl, short head, [In, MarshalAs(UnmanagedType.LPStr)] string param1);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetAlarm(ushort flibHndl, ref MAZ_ALARMALL param1);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetAlarmHis(ushort flibHndl, ref MAZ_ALARMHIS param1);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetMainteCheck(ushort flibHndl, ref MAZ_MAINTE_CHECK param1);
  /// <summary>
  /// Same signature as MazGetRangedRRegister below, bound to a differently named entry point.
  /// </summary>
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetRangedRReg(ushort flibHndl, int param1, int param2, ref int param3);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetNcPowerOnTime(ushort flibHndl, ref MAZ_NCONTIME param1);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetRunningTime(ushort flibHndl, ushort param1, ref MAZ_NCTIME param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetPreparationTime(ushort flibHndl, ushort param1, ref MAZ_NCTIME param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetAccumulatedTime(ushort flibHndl, ushort param1, ref MAZ_ACCUM_TIME param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetClientVer(ushort flibHndl, ref MAZ_VERINFO param1);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetServerVer(ushort flibHndl, ref MAZ_VERINFO param1);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetNCVersionInfo(ushort flibHndl, ref MAZ_NC_VERINFO param1);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetAxisInfo(ushort flibHndl, ref MTC_AXIS_INFO param1);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetSpindleInfo(ushort flibHndl, ref MTC_SPINDLE_INFO param1);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetProgramInfo(ushort flibHndl, ref MTC_PROGRAM_INFO param1);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetRunningInfo(ushort flibHndl, ref MTC_RUNNING_INFO param1);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetMagazineToolNum(ushort flibHndl, ushort param1, ref int param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetToolLife(ushort flibHndl, ushort param1, short param2, ref MAZ_TLIFEALL param3);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetToolDataComp(ushort flibHndl, ushort param1, short param2, ref MAZ_TDCOMPALL param3);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazSetToolDataComp(ushort flibHndl, ushort param1, short param2, ref MAZ_TDCOMPALL param3);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetToolOffsetComp(ushort flibHndl, ushort param1, short param2, ref MAZ_TOFFCOMP param3);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazSetToolOffsetComp(ushort flibHndl, ushort param1, short param2, ref MAZ_TOFFCOMP param3);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetToolOffsetInfo(ushort flibHndl, ref MAZ_TOFFINFO param1);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazDeleteToolData(ushort flibHndl, ushort param1, ushort param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetAllToolData(ushort flibHndl, ushort param1, int param2, ref MAZ_TD param3);
  /// <summary>
  /// MAZ_TDALL and MAZ_TD_ERRORALL are both passed by ref, so the native side reads the twenty
  /// tools and can write one error entry for each.
  /// </summary>
  [DllImport("NTIFDLL.dll")]
  public static extern int MazSetToolData(ushort flibHndl, ushort param1, ushort param2, ref MAZ_TDALL param3, ref MAZ_TD_ERRORALL param4);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetMachineType(ushort flibHndl, ref MAZ_MAC_TYPE param1);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetMainPro(ushort flibHndl, ushort param1, ref MAZ_PROINFO param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetRunningPro(ushort flibHndl, ushort param1, ref MAZ_PROINFO param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetRunningPro2(ushort flibHndl, ushort param1, ref MAZ_PROINFO2 param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetAxisLoad(ushort flibHndl, ref MAZ_AXISLOAD param1);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetFeed(ushort flibHndl, ushort param1, ref MAZ_FEED param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetRangedRRegister(ushort flibHndl, int param1, int param2, ref int param3);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetRapidOverRide(ushort flibHndl, ushort param1, ref ushort param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetSpindleOverRide(ushort flibHndl, ushort param1, ref ushort param2);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetCmnVarInfo(ushort flibHndl, ref short param1);
  /// <summary>
  /// A ref double passes one address; passing ref to the first element of a double array hands the
  /// native side the start of that array.
  /// </summary>
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetRangedCmnVar(ushort flibHndl, short param1, short param2, short param3, ref double param4);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazSetRangedCmnVar(ushort flibHndl, short param1, short param2, short param3, ref double param4);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetPLCDevSignal(ushort hndl, short sDevID, short sSigNo, ref int bpValue);
  [DllImport("NTIFDLL.dll")]
  public static extern int MazGetModal(ushort hndl, ushort head, ref MAZ_MODAL_INFO modal);
  #endregion
    
  /// <summary>
  /// Pack = 4 caps alignment at four, but four UInt16 fields need only two, so the struct is 8
  /// bytes either way; MazGetClientVer and MazGetServerVer fill it.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 4)]
  public struct MAZ_VERINFO
  {
    public UInt16 data1;
    public UInt16 data2;
    public UInt16 data3;
    public UInt16 data4;
  }
  /// <summary>
  /// A class, so its instances are shared by reference rather than copied like the structs above;
  /// it has no marshalling attributes and holds seven strings and a count.
  /// </summary>
  private class RecordInfo
  {
    public string field1;
    public string field2;
    public string field3;
    public string field4;
    public string field5;
    public string field6;
    public string field7;
    public int count;
  }
}
