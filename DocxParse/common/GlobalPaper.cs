/*
 * Shared static settings for paper handling: the stage, grade and subject IDs, page sizes,
 * resource folder IDs and local database names.
 */
using IAddin.Stage;
using IAddin;

namespace DocxParse.common
{
    public static class GlobalPaper
    {
        /// <summary>
        /// These initializers run once, when the class is first touched, so the IDs keep the
        /// StageConfig values from that moment and do not follow later stage changes unless they
        /// are reassigned.
        /// </summary>
        public static string StudySectioinId = StageConfig.Stage.ID;
        public static string GradeId = StageConfig.Grade.ID;
        public static string SubjectId = StageConfig.Course.ID;
        /// <summary>
        /// 我的资源页尺寸
        /// </summary>
        public static int MyResPageSize = 10;
        /// <summary>
        /// 资源搜索页尺寸
        /// </summary>
        public static int ResSearchPageSize = 10;
        #region ------------资源ID------------------
        /// <summary>
        /// 基础资源目录ID
        /// </summary>
        public static string BasicResId = "25447";
        /// <summary>
        /// 基础资源前端用户ID
        /// </summary>
        public static string BasicFrontResId = "27750";
        /// <summary>
        /// 备包备选资源目录ID
        /// </summary>
        public static string BasicBackUpResourceId = "25449";
        /// <summary>
        /// 备包备选前端用户资源ID
        /// </summary>
        public static string BasicFrontBackUpResourceId = "27754";
        /// <summary>
        /// 基础资源目录试卷文件夹ID
        /// </summary>
        public static string BasicPaperId = "25486";
        /// <summary>
        /// 基础资源前端用户试卷文件夹ID
        /// </summary>
        public static string BasicFrontPaperId = "27757";
        #endregion
        /// <summary>
        /// Computed once at type initialization by the temp file manager for the DocXml group and
        /// the Global module; DBName and NewDBName are bare file names.
        /// </summary>
        public static string TempDbPath = IAddin.TempFileManager.GetPath(GroupType.DocXml, Module.Global);
        public static string DBName = "resupload.db3";
        /// <summary>
        /// 新的数据库名称
        /// </summary>
        public static string NewDBName = "SKJL.db3";
    }
}
