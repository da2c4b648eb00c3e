using System.Configuration;
using IAddin.Stage;
using NORNELOR.Utils.Config;

namespace NORNELOR.Tests
{
    /// <summary>
    /// Points the client at the resource-server stand-in named in the test settings.
    /// </summary>
    public static class TestServer
    {
        // Read once: under Mono the settings can read empty after web requests have run.
        private static readonly string ApiServer = ConfigurationManager.AppSettings["ApiServer"];
        private static readonly string DownloadServer = ConfigurationManager.AppSettings["DownloadServer"];

        public static void Use()
        {
            OpenApiConfig.ServerName = ApiServer;
            OpenApiConfig.ResourceCenterDownloadServerName = DownloadServer;
            StageConfig.Stage = new AbstractAttribute { ID = "03" };
            StageConfig.Grade = new AbstractAttribute { ID = "10" };
            StageConfig.Course = new AbstractAttribute { ID = "02" };
        }
    }
}
