namespace NORNELOR.Utils.Config
{
    /// <summary>
    /// 资源中心地址（host:port，不含http://），由加载项启动时从配置读取
    /// </summary>
    public static class OpenApiConfig
    {
        /// <summary>
        /// 资源中心接口服务器
        /// </summary>
        public static string ServerName { get; set; }

        /// <summary>
        /// 资源中心下载服务器
        /// </summary>
        public static string ResourceCenterDownloadServerName { get; set; }
    }
}
