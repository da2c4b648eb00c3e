using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace NORNELOR.Tools
{
    /// <summary>
    /// 压缩
    /// </summary>
    public static class SharpZipHelper
    {
        /// <summary>
        /// 将目录下的全部文件（含子目录，保留相对路径）压缩到zipFile，password为空时不加密
        /// </summary>
        public static void ZipFiles(string zipFile, string sourceDir, string password)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(zipFile)));
            FastZip zip = new FastZip();
            zip.Password = password;
            zip.CreateZip(zipFile, sourceDir, true, null);
        }
    }
}
