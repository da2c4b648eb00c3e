/*
 * Hands out temporary folders per group and module and creates them when needed.
 */
using System.IO;
using NORNELOR.Utils;

namespace IAddin
{
    /// <summary>
    /// 临时文件分组
    /// </summary>
    public enum GroupType
    {
        Resource,
        DocXml
    }

    /// <summary>
    /// 临时文件所属模块
    /// </summary>
    public enum Module
    {
        Paper,
        Global
    }

    /// <summary>
    /// 临时文件目录：{临时根目录}/{分组}/{模块}，不存在时创建
    /// </summary>
    public static class TempFileManager
    {
        public static string GetPath(GroupType group, Module module)
        {
            // Resource and Paper give {TempRootPath}\Resource\Paper. CreateDirectory does nothing
            // if the folder already exists.
            string path = Path.Combine(AppPath.TempRootPath, group.ToString(), module.ToString());
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
