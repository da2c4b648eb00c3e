using System.IO;

namespace NORNELOR.Utils.DataOperate
{
    /// <summary>
    /// 目录检查
    /// </summary>
    public static class DirectoryEx
    {
        /// <summary>
        /// 目录不存在时创建
        /// </summary>
        public static void Check(string path)
        {
            Directory.CreateDirectory(path);
        }
    }
}
