using System.Collections.Specialized;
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
            NameValueCollection settings = ConfigurationManager.AppSettings;
            OpenApiConfig.ServerName = settings["ApiServer"];
            OpenApiConfig.ResourceCenterDownloadServerName = settings["DownloadServer"];
            StageConfig.Stage = new AbstractAttribute { ID = settings["StageID"] };
            StageConfig.Grade = new AbstractAttribute { ID = settings["GradeID"] };
            StageConfig.Course = new AbstractAttribute { ID = settings["CourseID"] };
            AppCache.QuestionTempDirPath = settings["QuestionTempDirPath"];
            ComponentCache.Init(settings["Subject"]);
            new MarkupConfigFile().LoadTo(ComponentCache.Instance.SearchKey);
            Addin = new Addin { CustomTaskPanes = taskPanes };
        }
    }
}
