using System.IO;

namespace NORNELOR.Tools
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public static class FileOperate
    {
        /// <summary>
        /// 复制文件，覆盖已有文件，目标目录不存在时创建
        /// </summary>
        public static void FileCopy(string sourceFile, string destFile)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(destFile)));
            File.Copy(sourceFile, destFile, true);
        }
    }
}
