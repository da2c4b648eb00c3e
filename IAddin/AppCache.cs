namespace IAddin
{
    /// <summary>
    /// 加载项运行时的配置缓存，由启动时从配置读取
    /// </summary>
    public static class AppCache
    {
        /// <summary>
        /// 试题库示例试题（测试文档）所在目录，为空时使用程序目录
        /// </summary>
        public static string QuestionTempDirPath { get; set; }
    }
}
