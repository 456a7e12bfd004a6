/*
 * Extension helpers placed in the System.Text namespace, so they apply wherever that namespace is
 * imported. They cover WinForms message boxes and text-box checks, string and object conversions
 * that log and fall back to zero or false, deep copies of lists through a JSON round trip,
 * null-guarded action runners such as FirstOrDefaultYG used by the OPC UA connection code, and a
 * tab-separated export of properties marked with YGAttribute. Most helpers log through
 * BRARETEC.Log instead of throwing. ObjectToShort, ObjectToByte, Ping and the Clone overloads let
 * exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace System.Text
{
    /// <summary>
    /// 公共属性
    /// </summary>
    public static class CommonAtrr
    {
        /// <summary>
        /// 对话框
        /// </summary>
        /// <param name="fm"></param>
        /// <param name="msg"></param>
        public static void ShowDialog(this Form fm, string msg, bool isthread = true)
        {
            // Either way the box has no owner window. With isthread true it is shown on a
            // thread-pool task, and this method returns before the user closes it.
            if (isthread)
            {
                Task.Factory.StartNew(new Action(() =>
                {
                    MessageBox.Show(msg, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }));
            }
            else
            {
                MessageBox.Show(msg, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// 检查输入值是否为空
        /// </summary>
        /// <param name="text"></param>
        public static bool Text_Check_value_Empty(this TextBox text, string showmsg)
        {
            // Text made only of spaces counts as filled. For empty text it returns false at once,
            // while the message is shown on a background task.
            if (string.IsNullOrEmpty(text.Text))
            {
                Task.Factory.StartNew(new Action(() =>
                {
                    MessageBox.Show(showmsg, "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }));

                return false;
            }
            return true;
        }
        /// <summary>
        /// 返回一个前端字符串转成的 byte数据
        /// </summary>
        /// <param name="value"></param>
        public static byte[] ReturnBtyesWtitString(this string value, int byteleng = 30)
        {
            // Pads to byteleng bytes with zeros. ASCII text longer than byteleng is cut to
            // byteleng bytes, and characters outside ASCII become '?'.
            byte[] buffer = new byte[byteleng];
            byte[] words = Encoding.ASCII.GetBytes(value.ToClone());
            Array.Copy(words, buffer, Math.Min(words.Length, byteleng));
            return buffer;
        }
        /// <summary>
        /// 判断IP地址是否能够ping 成功
        /// </summary>
        /// <param name="ip"></param>
        public static bool Ping(this string ip)
        {
            //接线测试
            using (Ping p = new Ping())
            {
                // Blocks the calling thread until a reply or the timeout of Ping.Send. Exceptions
                // from Send, for example for an unresolvable host, are not caught.
                PingReply r = p.Send(ip.ToClone());
                if (r.Status == IPStatus.Success)
                {
                    return true;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// 检查文件是否存在，路径不存在时创建且默认创建txt文件
        /// </summary>
        /// <param name="path">文件路径</param>
        public static bool PathIsExist(this string path)
        {
            // Returns true only when the file already existed. It returns false both when the file
            // was just created and when an error occurred.
            try
            {
                //检查文件夹在路径是否存在（只有文件名时不用创建）
                string dir = Path.GetDirectoryName(path.ToClone());
                if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                //文件不存在，指定路径实物文件不存在时创建
                if (!File.Exists(path))
                {
                    // File.Create returns an open stream, which is closed at once so the new empty
                    // file is not left open.
                    File.Create(path).Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                BRARETEC.Log.Instance.WriteLogAdd("87-->" + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 判断Text对象的值为空或者文本长度小于输入文本长度
        /// </summary>
        /// <param name="text"></param>
        /// <param name="textleng"></param>
        /// <param name="showmsg"></param>
        /// <returns></returns>
        public static bool Text_Check_valueLeng_Empty(this TextBox text, int textleng, string showmsg)
        {
            // Length counts UTF-16 chars. For example, with textleng 6, "12345" is rejected and
            // "123456" accepted. This message box has no title or icon, unlike the other checks.
            if (string.IsNullOrEmpty(text.Text) || text.Text.Length < textleng)
            {
                Task.Factory.StartNew(new Action(() =>
                {
                    MessageBox.Show(showmsg);
                }));
                return false;
            }
            return true;
        }
        /// <summary>
        /// 字符串类型转成int类型
        /// </summary>
        /// <param name="value"></param>
        public static int StringToInt(this string value)
        {
            try
            {
                // Text such as "1.5", "abc" or a number outside the int range throws, is logged
                // and gives 0. A 0 result therefore does not tell bad input from a real zero.
                return Convert.ToInt32(value.ToClone());
            }
            catch
            {
                BRARETEC.Log.Instance.WriteLogAdd(value + "在进行类型转换StringToInt时出现异常");
                return 0;
            }
        }

        /// <summary>
        /// 字符串类型转成bool类型
        /// </summary>
        /// <param name="value"></param>
        public static bool StringToBool(this string value)
        {
            try
            {
                // Goes through StringToInt, so "1" or "-3" gives true and "0" gives false. "true"
                // fails the int parse and gives false after StringToInt logs it.
                return Convert.ToBoolean(StringToInt(value));
            }
            catch
            {
                BRARETEC.Log.Instance.WriteLogAdd(value + "在进行类型转换StringToBool时出现异常");
                return false;
            }
        }
        /// <summary>
        /// 序列化之后的拷贝  引用类型创建新对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="List"></param>
        /// <returns></returns>
        public static BindingList<T> Clone<T>(this BindingList<T> List)
        {
            // Deep copy by JSON round trip. Only what Newtonsoft serializes by default survives,
            // and serializer exceptions reach the caller.
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(List);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BindingList<T>>(json);
        }
        /// <summary>
        /// 序列化之后的拷贝  引用类型创建新对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="List"></param>
        /// <returns></returns>
        public static List<T> Clone<T>(this List<T> List)
        {
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(List);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<List<T>>(json);
        }

        /// <summary>
        /// 字符串类型转成float
        /// </summary>
        /// <param name="value"></param>
        public static float StringToFloat(this string value)
        {
            try
            {
                // Parsing follows the current culture's number format. Failures are logged and
                // give 0.
                return Convert.ToSingle(value.ToClone());
            }
            catch
            {
                BRARETEC.Log.Instance.WriteLogAdd(value + "在进行类型转换StringToFloat时出现异常");
                return 0f;
            }
        }
        /// <summary>
        /// 字符串类型转成double
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double StringToDouble(this string value)
        {
            try
            {
                return Convert.ToDouble(value.ToClone());
            }
            catch
            {
                BRARETEC.Log.Instance.WriteLogAdd(value + "在进行类型转换StringToDouble时出现异常");
                return 0d;
            }
        }
        /// <summary>
        /// 对象转int
        /// </summary>
        /// <param name="ob"></param>
        /// <returns></returns>
        public static int ObjectToInt(this object ob)
        {
            // A null ob throws at ToString, before StringToInt's catch is reached.
            return StringToInt(ob.ToString());
        }



        /// <summary>
        /// 对象转short
        /// </summary>
        /// <param name="ob"></param>
        /// <returns></returns>
        public static short ObjectToShort(this object ob)
        {
            // There is no fallback: "40000" throws OverflowException and "1.0" throws
            // FormatException to the caller.
            return Int16.Parse(ob.ToString());
        }
        /// <summary>
        /// 对象转byte
        /// </summary>
        /// <param name="ob"></param>
        /// <returns></returns>
        public static byte ObjectToByte(this object ob)
        {
            // Accepts 0 to 255 only. "256" or "-1" throws OverflowException to the caller.
            return Byte.Parse(ob.ToString());
        }
        /// <summary>
        /// 对象转double
        /// </summary>
        /// <param name="ob"></param>
        /// <returns></returns>
        public static double ObjectToDouble(this object ob)
        {
            return StringToDouble(ob.ToString());
        }
        /// <summary>
        /// 对象转string
        /// </summary>
        /// <param name="ob"></param>
        /// <returns></returns>
        public static string ObjectToString(this object ob)
        {
            try
            {
                // A null ob gives "" with a log line. The catch covers a ToString override that
                // throws.
                if (ob != null)
                    return ob.ToString();
                else
                {
                    BRARETEC.Log.Instance.WriteLogAdd("转换object为string类型时出现哦bject为空的情况默认返回空字符串");
                    return "";
                }
            }
            catch (Exception ex)
            {
                BRARETEC.Log.Instance.WriteLogAdd("216-->" + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// 辅助方法-设置基础的样道色
        /// </summary>
        /// <param name="dv"></param>
        public static void DataGridViewColor(this DataGridView dv)
        {
            dv.RowsDefaultCellStyle.BackColor = Color.AliceBlue;   //设置行的背景色
            dv.AlternatingRowsDefaultCellStyle.BackColor = Color.Aquamarine;   //设置间隔行的背景色
        }
        /// <summary>
        /// 有一个满足就执行
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        public static bool FirstOrDefaultYG<TSource>(this TSource source, Action<TSource> action)
        {
            // Runs action only when source is non-null, so a FirstOrDefault result can be chained
            // without a null check, as in OpcUa_Connection. False means either null input or an
            // exception from action. That exception is swallowed and logged without its message.
            if (source != null)
            {
                try
                {
                    action(source);
                    return true;
                }
                catch
                {
                    BRARETEC.Log.Instance.WriteLogAdd("执行FirstOrDefaultYG函数时出现异常情况");
                    return false;
                }
            }
            else return false;
        }
        /// <summary>
        /// 遍历集合执行
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <param name="action"></param>
        public static bool Foreach<TSource>(this IEnumerable<TSource> source, Action<TSource> action)
        {
            if (source != null)
            {
                try
                {
                    // Stops at the first item whose action throws. Items already processed keep
                    // their effects, and the result is false.
                    foreach (var item in source)
                    {
                        action.Invoke(item);
                    }
                    return true;
                }
                catch
                {
                    BRARETEC.Log.Instance.WriteLogAdd("执行Foreach函数时出现异常情况");
                    return false;
                }
            }
            else return false;
        }


        /// <summary>
        /// json序列化
        /// </summary>
        public static string Json_SerializeObject(this object ob)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(ob);
        }
        /// <summary>
        /// json转换为类型
        /// </summary>
        public static T Json_DeserializeObject<T>(this string value)
        {
            try
            {
                // Invalid JSON or a type mismatch logs the text and gives default(T), which is
                // null for reference types.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(value);
            }
            catch
            {
                BRARETEC.Log.Instance.WriteLogAdd($"转换类型时出现异常{typeof(T)}-->{value}");
                return default(T);
            }
        }
        /// <summary>
        /// 字符串是否为空
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool StringIsEmpty(this string msg)
        {
            // Whitespace-only text counts as not empty.
            if (string.IsNullOrEmpty(msg))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 循环写内容 
        ///  T对象有一类型为集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sw"></param>
        private static bool ObjectWriteCVS<T>(this T t, StreamWriter sw, bool ishead)
        {

            {
                try
                {
                    // Writes one object's marked properties as tab-separated cells without ending
                    // the line. With ishead true it writes property names; otherwise it writes
                    // values, with CR, LF and tab replaced by spaces so a cell stays on its row. A
                    // property counts only when its first custom attribute is a YGAttribute with
                    // IsWrite set.
                    var ts = t.GetType().GetProperties();
                    if (ts.Length > 0)
                    {
                        foreach (var item in ts)
                        {
                            // Only a generic collection is walked; a nullable value or a null list is not.
                            if (item.PropertyType.IsGenericType && item.GetValue(t, null) is System.Collections.ICollection list)//是否是泛型
                            {
                                int count = list.Count;
                                for (int jl = 0; jl < count; jl++)
                                {
                                    // Items are fetched by position through the collection's Item
                                    // indexer. A collection without one makes this throw, which
                                    // ends in the catch.
                                    object listItem = list.GetType().GetProperty("Item").GetValue(list, new object[] { jl });
                                    // The walk stops at the first item that has an Item_type
                                    // property equal to "Elect". Items before it are written
                                    // recursively, and items after it are skipped.
                                    if (listItem.GetType().GetProperties().Where(m => m.Name.Equals("Item_type") && m.GetValue(listItem).Equals("Elect")).Count() > 0)
                                    {
                                        break;//电信息
                                    }
                                    else
                                        ObjectWriteCVS(listItem, sw, ishead);
                                }

                            }
                            else
                            {
                                var attributes = item.GetCustomAttributes(false);
                                if (attributes != null && attributes.Count() > 0)
                                {
                                    YGAttribute ygs = attributes[0] as YGAttribute;
                                    if (ygs != null && ygs.IsWrite)
                                    {
                                        if (ishead)
                                        {
                                            sw.Write(item.Name);
                                            sw.Write("\t");
                                        }
                                        else
                                        {
                                            // A null property value throws here, and the method
                                            // returns false with the row partly written.
                                            sw.Write(item.GetValue(t).ToString().Replace("\r", " ").Replace("\n", " ").Replace("\t", " "));
                                            sw.Write("\t");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    BRARETEC.Log.Instance.WriteLogAdd("377-->" + ex.Message);
                    return false;
                }


            }
        }
        /// <summary>
        ///  T对象有一类型为集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path">写的地址</param>
        public static bool ObjectWriteCVS<T>(this T t, string path)
        {


            {
                // Appends one line per call. For every non-null generic collection property of t,
                // the YGAttribute-marked values of each item are written tab-separated in item
                // order, then a line break. No header row is produced, and t's own plain
                // properties are not written.
                StreamWriter sw = null;

                try
                {
                    // Append mode creates the file if it does not exist. The writer, and with it the
                    // stream, is closed in finally, after an exception too.
                    FileStream fs = new FileStream(path, FileMode.Append, FileAccess.Write);
                    // UnicodeEncoding writes UTF-16 little-endian text. The byte-order mark is
                    // written only when the file starts empty, because the append stream is
                    // positioned at its end.
                    sw = new StreamWriter(fs, new UnicodeEncoding()); //构造编码，否则写入到文件的数据会被打乱
                    var ts = t.GetType().GetProperties();
                    if (ts.Length > 0)
                    {
                        foreach (var item in ts)
                        {
                            // Only a generic collection is walked; a nullable value or a null list is not.
                            if (item.PropertyType.IsGenericType && item.GetValue(t, null) is System.Collections.ICollection list)//是否是泛型
                            {
                                int count = list.Count;
                                for (int jl = 0; jl < count; jl++)
                                {
                                    object listItem = list.GetType().GetProperty("Item").GetValue(list, new object[] { jl });
                                    foreach (var itemProperty in listItem.GetType().GetProperties())
                                    {
                                        var attributes = itemProperty.GetCustomAttributes(false);
                                        if (attributes != null && attributes.Count() > 0)
                                        {
                                            YGAttribute ygs = attributes[0] as YGAttribute;
                                            if (ygs != null && ygs.IsWrite)
                                            {
                                                // Write(object) writes nothing for null, so a null
                                                // value leaves an empty cell.
                                                sw.Write(itemProperty.GetValue(listItem));
                                                sw.Write("\t");
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    sw.WriteLine("");
                    sw.Flush();
                    // finally calls Close again, and a repeated Close on a StreamWriter has no
                    // further effect.
                    sw.Close();

                    return true;
                }
                catch (Exception ex)
                {
                    BRARETEC.Log.Instance.WriteLogAdd(ex.Message);
                    return false;
                }
                finally
                {
                    sw?.Close();
                }
            }
        }
        } }
