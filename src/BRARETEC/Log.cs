/*
 * Queues log messages from any thread and writes them to text files from one background task.
 * Callers enqueue through WriteLogAdd. The constructor starts a loop that takes at most one entry
 * every 20 ms. That loop appends the entry with a millisecond timestamp to a file under the YGLog
 * folder, then raises EveShowLog with the same text. Instance returns the one object created by
 * the static field initializer.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading.Tasks;

namespace BRARETEC
{
    /// <summary>
    /// 提供一个经常使用的功能
    /// </summary>
    public class Log
    {
        LogDefaultList item = new LogDefaultList();
        /// <summary>
        /// Folder that holds every log file; the constructor creates it if it is missing, before
        /// the writer loop starts.
        /// </summary>
        private string Path = AppDomain.CurrentDomain.BaseDirectory + "YGLog";
        public static Log Instance => _log;

        /// <summary>
        /// Shared between the callers of WriteLogAdd and the writer task, so enqueuing needs no
        /// lock.
        /// </summary>
        ConcurrentQueue<LogDefaultList> qs = new ConcurrentQueue<LogDefaultList>();
        public Log()
        {


            if (!Directory.Exists(Path))
            {
                Directory.CreateDirectory(Path);

            }
            ThreadWrite();
        }


        public void WriteLogAdd(string msg, string path = null)
        {
            qs.Enqueue(new LogDefaultList() { msg = msg, path = path });
        }
        public delegate void DelShowLog(string msg);
        public event DelShowLog EveShowLog;
        StreamWriter streamWriter;
        private static Log _log = new Log();
        private void WriteLog(string msg, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                // An empty file name falls back to the current date in yyyy-MM-dd form, so entries
                // go to one file per day.
                path = DateTime.Now.ToString("yyyy-MM-dd");
            }

            try
            {
                // Opens in append mode for each entry and closes right away, so the file is not
                // held open between entries.
                streamWriter = new StreamWriter(Path + "\\" + path + ".txt", true);
                streamWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "-->>>" + msg);
                streamWriter.Close();
            }
            catch (Exception)
            {
                // A file that cannot be written, e.g. one locked by another process, loses this
                // line; it is still shown below, and the background loop goes on.
                streamWriter?.Close();
            }


            // Raised even when the file write failed. The timestamp is read again here, so it can
            // differ by a few milliseconds from the one written to the file.
            EveShowLog?.Invoke(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "-->>>" + msg);

        }

        private void ThreadWrite()
        {
            Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    // With one dequeue per 20 ms pass, the loop writes at most about 50 entries
                    // per second; further entries wait in the queue.
                    System.Threading.Thread.Sleep(20);
                    if (qs.Count > 0)
                    {
                        if (qs.TryDequeue(out item))
                        {
                            WriteLog(item.msg, item.path);
                        }
                    }

                }
            });
        }



    }


    /// <summary>
    /// Carries one queued entry: the message, and an optional file name without extension.
    /// </summary>
    public class LogDefaultList
    {
        public string path { get; set; }
        public string msg { get; set; }

    }
}
