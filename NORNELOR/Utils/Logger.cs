using System;
using System.IO;

namespace NORNELOR.Utils
{
    /// <summary>
    /// 日志，写在启动目录的Log文件夹下
    /// </summary>
    public static class Logger
    {
        private static readonly object MonitorObj = new object();

        /// <summary>
        /// 系统日志
        /// </summary>
        public static void SysWriteLog(string message)
        {
            writeLog("sys.log", message);
        }

        /// <summary>
        /// 错误日志
        /// </summary>
        public static void ErrorWriteLog(string message)
        {
            writeLog("error.log", message);
        }

        private static void writeLog(string fileName, string message)
        {
            try
            {
                lock (MonitorObj)
                {
                    string dir = Path.Combine(AppPath.StartupPath, "Log");
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, fileName), string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, message, Environment.NewLine));
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
