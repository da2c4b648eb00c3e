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
        // Read from the file: under Mono, ConfigurationManager.AppSettings can read empty in a test run.
        private static readonly KeyValueConfigurationCollection Settings = ConfigurationManager.OpenMappedExeConfiguration(
            new ExeConfigurationFileMap { ExeConfigFilename = System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile }, ConfigurationUserLevel.None).AppSettings.Settings;
        private static readonly string ApiServer = Settings["ApiServer"].Value;
        private static readonly string DownloadServer = Settings["DownloadServer"].Value;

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
