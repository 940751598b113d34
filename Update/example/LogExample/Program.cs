/*
 * Writes an information entry, a warning and an exception through one LogOperate named by the
 * first argument. It then prints a path under the user's Personal folder, built from that name, a
 * year-month folder and a year-month-day file name.
 */
using System;
using System.IO;
using Update.Log.Log;

namespace LogExample
{
    /// <summary>
    /// 写一条信息、一条警告和一条错误日志，并打印日志文件的位置
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // With no arguments the name falls back to "example", so the printed path then
            // contains the folder "example".
            string name = args.Length > 0 ? args[0] : "example";
            LogOperate log = new LogOperate(name);
            log.Write(new LogInfo("update started", "LogExample"));
            log.Write(new LogWarn("disk almost full", "LogExample"));
            log.WriteExp(new InvalidOperationException("download failed"));
            DateTime now = DateTime.Now;
            Console.WriteLine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                "FaFa", "log", name, now.ToString("yyyyMM"), now.ToString("yyyyMMdd") + ".log"));
        }
    }
}
