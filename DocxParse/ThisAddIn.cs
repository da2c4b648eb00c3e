/*
 * Startup is called by the host before any ribbon command. It stores the Word application in
 * OfficeCache and copies the host's appSettings into the static OpenApiConfig, StageConfig,
 * AppCache and ComponentCache. It then loads the markup search keys and creates the Addin with the
 * host's task panes. Code that reads these statics depends on Startup having run first.
 */
using System;
using System.Configuration;
using DocxParse.common;
using IAddin;
using IAddin.Stage;
using Microsoft.Office.Tools;
using NORNELOR.Utils.Config;
using NORNELOR.WordImport.Config;

namespace DocxParse
{
    /// <summary>
    /// 加载项的启动：宿主以其Word应用程序和任务窗格集合调用Startup，之后功能区按钮调用Addin的处理方法。
    /// 设置取自宿主程序配置文件的appSettings。
    /// </summary>
    public class ThisAddIn
    {
        public Addin Addin { get; private set; }

        public void Startup(Microsoft.Office.Interop.Word.Application application, CustomTaskPaneCollection taskPanes)
        {
            OfficeCache.WordApplication = application;
            // The host program's configuration file, read by its path.
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            KeyValueConfigurationCollection settings = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings;
            // Every key read here must exist. The collection's indexer returns null for a missing
            // key, and reading Value then throws.
            OpenApiConfig.ServerName = settings["ApiServer"].Value;
            OpenApiConfig.ResourceCenterDownloadServerName = settings["DownloadServer"].Value;
            StageConfig.Stage = new AbstractAttribute { ID = settings["StageID"].Value };
            StageConfig.Grade = new AbstractAttribute { ID = settings["GradeID"].Value };
            StageConfig.Course = new AbstractAttribute { ID = settings["CourseID"].Value };
            AppCache.QuestionTempDirPath = settings["QuestionTempDirPath"].Value;
            // Init runs before ComponentCache.Instance is read on the next line.
            ComponentCache.Init(settings["Subject"].Value);
            new MarkupConfigFile().LoadTo(ComponentCache.Instance.SearchKey);
            Addin = new Addin { CustomTaskPanes = taskPanes };
        }
    }
}
