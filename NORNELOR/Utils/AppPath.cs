using System;
using System.IO;

namespace NORNELOR.Utils
{
    /// <summary>
    /// 程序路径
    /// </summary>
    public static class AppPath
    {
        /// <summary>
        /// 程序启动目录，以目录分隔符结尾
        /// </summary>
        public static string StartupPath
        {
            get
            {
                string path = AppDomain.CurrentDomain.BaseDirectory;
                return path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : path + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// 临时文件根目录
        /// </summary>
        public static string TempRootPath
        {
            get
            {
                string path = Path.Combine(Path.GetTempPath(), "NORNELOR");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
