using System.IO;

namespace NORNELOR.Tools
{
    /// <summary>
    /// 文件和目录操作
    /// </summary>
    public static class DirFile
    {
        /// <summary>
        /// 文件是否存在
        /// </summary>
        public static bool IsExistFile(string filePath)
        {
            return File.Exists(filePath);
        }

        /// <summary>
        /// 目录是否存在
        /// </summary>
        public static bool IsExistDirectory(string directoryPath)
        {
            return Directory.Exists(directoryPath);
        }

        /// <summary>
        /// 创建目录（已存在时不做处理）
        /// </summary>
        public static void CreateDirectory(string directoryPath)
        {
            Directory.CreateDirectory(directoryPath);
        }
    }
}
