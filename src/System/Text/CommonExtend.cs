using System.IO;
using System.Xml.Serialization;
using BRARETEC;

namespace System.Text
{
    public static class CommonExtend
    {
        /// <summary>
        /// 枚举对象转字符串
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="enum"></param>
        /// <returns></returns>
        public static string EnumToString<T>(this Enum @enum)
        {
            // Returns null when the value has no named member in T.
            return Enum.GetName(typeof(T), @enum);
        }
        /// <summary>
        /// String转枚举
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static T GetEnum<T>(this string value)
        {
            if (CommonAtrr.StringIsEmpty(value)) return default(T);
            // Names are matched case-sensitively; a name that is not in T throws
            // ArgumentException.
            return (T)Enum.Parse(typeof(T), value);
        }
        /// <summary>
        /// 字节数值转short
        /// </summary>
        /// <param name="bt"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static short GetShort(this byte[] bt, int index)
        {

            int result = 0;
            //高8位
            result = bt[index];
            // Big-endian order: bytes 0x12,0x34 give 0x1234 (4660), and 0xFF,0xFE give -2 after
            // the cast. index + 1 must lie inside the array.
            result = result << 8;
            //低八位
            result = bt[index + 1] | result;
            return (short)result;
        }
        /// <summary>
        /// 拷贝一个对象
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToClone(this string value)
        {
            // string.Clone returns this same instance, which makes no difference because strings
            // are immutable. A null value throws.
            return value.Clone().ToString();
        }
        /// <summary>
        /// 存储一个对象，不能有循环引用的问题
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool SaveXml<T>(this T t, string path)
        {
            try
            {
                if (t == null) { return false; }
                // Serializes the runtime type, not T, and overwrites any existing file. Any
                // failure is logged and returns false.
                XmlSerializer xml = new XmlSerializer(t.GetType());
                using (StreamWriter StrWriter = new StreamWriter(path, false))
                {
                    xml.Serialize(StrWriter, t);
                    StrWriter.Close();
                }
                return true;
            }
            catch (Exception ex)
            { Log.Instance.WriteLogAdd(string.Format("序列化对象:{0}失败:{1}", t.GetType(), ex.Message)); return false; }

        }
        /// <summary>
        /// 读取对应的对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public static T OpenXml<T>(this T t, string path)
        {
            // A null t is read as its declared type.
            Type type = t?.GetType() ?? typeof(T);
            try
            {
                // t only supplies the type. A failed read is logged and returns default(T).
                XmlSerializer xml = new XmlSerializer(type);
                using (StreamReader sr = new StreamReader(path))
                {
                    t = (T)xml.Deserialize(sr);
                    sr.Close();
                }
                return t;
            }
            catch (Exception ex)
            { Log.Instance.WriteLogAdd(string.Format("反序列化对象:{0}失败:{1}", type, ex.Message)); return default(T); }


        }
    }






}
