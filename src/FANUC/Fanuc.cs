/*
 * Holds one static FOCAS handle that every caller in the process shares.
 */
namespace FANUC
{
    /// <summary>
    /// 共享的FOCAS句柄，ConDevice的WriterPmc、ReadPmc和ToolLife使用
    /// </summary>
    public class Fanuc
    {
        public static ushort h;
    }
}
