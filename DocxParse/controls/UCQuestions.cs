/*
 * Provides a Word task pane for finding question documents and inserting them into the open
 * document. Filter lists and the textbook-version list are filled by RestResSynBLL calls, which
 * short-lived threads post to the UI thread. The version combo fills the directory tree, and
 * double-clicking a tree node either loads its children or picks a chapter. The filter and sort
 * combos only write string fields, which the cloud and personal searches read when they send their
 * requests. Each search runs as an async delegate call whose callback is posted back to fill a
 * hosted WPF PaperTemplate list and redraw its pager. Double-clicking a result inserts its file if
 * it is already on disk; otherwise the file is downloaded and then inserted through OfficeEditor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CloudResource.WPFControls;
using IAddin.OfficeOperate;
using Microsoft.Win32;
using NORNELOR.Controls.WinControls;
using NORNELOR.Entity;
using NORNELOR.Tools;
using NORNELOR.Utils;
using NORNELOR.Utils.Config;
using NORNELOR.WordImport.Source;
using NORNELOR.WordImport.DAL;

namespace DocxParse.controls
{
    public partial class UCQuestions : IAddin.CustomPaneUserControl
    {
        /// <summary>
        /// Created in the constructor with this control as its argument. It is used only by
        /// InsertFileToDocument after a download, and its Error text is what the user sees when an
        /// insert fails.
        /// </summary>
        private IAddin.OfficeOperate.OfficeEditor _officeEditor;
        ///<summary>
        ///文档引用
        ///</summary>
        private IAddin.OfficeOperate.MediaProperty _mediaProperty;

        /// <summary>
        /// Result list for the cloud tab, hosted in ehSynchronRes. The list declared below is
        /// hosted in ehMyRes on the personal tab.
        /// </summary>
        CloudResource.WPFControls.PaperTemplate ptSynchronRes = new CloudResource.WPFControls.PaperTemplate();
        CloudResource.WPFControls.PaperTemplate ptMyRes = new CloudResource.WPFControls.PaperTemplate();

        /// <summary>
        /// One instance serves every loader and both searches. The loaders run its methods on the
        /// UI thread, while the searches run theirs on thread-pool threads through delegate
        /// BeginInvoke.
        /// </summary>
        NORNELOR.WordImport.DAL.RestResSynBLL resSynBLL = new NORNELOR.WordImport.DAL.RestResSynBLL();
        /// <summary>
        /// Given to ptSynchronRes as its CustomResultList in the constructor. The next collection
        /// is given to ptMyRes the same way.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<NORNELOR.WordImport.Source.CustomResResult> m_CustomResResultList = new System.Collections.ObjectModel.ObservableCollection<NORNELOR.WordImport.Source.CustomResResult>();
        public System.Collections.ObjectModel.ObservableCollection<NORNELOR.WordImport.Source.CustomResResult> m_CustomResMyResultList = new System.Collections.ObjectModel.ObservableCollection<NORNELOR.WordImport.Source.CustomResResult>();

        /// <summary>
        /// Holds the ten sample entries. CreateInitData clears and rebuilds it, and the same list
        /// object is handed to both result views.
        /// </summary>
        public List<NORNELOR.WordImport.Source.CustomResResult> InitQuestionList = new List<NORNELOR.WordImport.Source.CustomResResult>();


        /// <summary>
        /// Category ID for the personal search, taken from cbxWDType. An empty string sends no
        /// category filter.
        /// </summary>
        string m_zylmMy = string.Empty;
        /// <summary>
        /// Media-type ID for the personal search, taken from cbxMediaTypeWD. An empty string sends
        /// no media-type filter.
        /// </summary>
        string m_mtlxMy = string.Empty;
        /// <summary>
        /// Category ID for the cloud search, taken from cbxTBType.
        /// </summary>
        string m_synccatid = string.Empty;
        /// <summary>
        /// Media-type ID for the cloud search, taken from cbxMediaTypeTB.
        /// </summary>
        string m_syncmediatype = string.Empty;
        /// <summary>
        /// Chapter ID for the cloud search. It stays empty until a leaf node in the directory tree
        /// is double-clicked.
        /// </summary>
        string m_synczjmlid = string.Empty;
        /// <summary>
        /// Sort key for the cloud search. It is rewritten by cbxPX and starts equal to the
        /// designer's default item, "上传时间".
        /// </summary>
        string m_syncsort = "creatertime";
        string m_syncifdesc = "1";
        /// <summary>
        /// Chapter ID sent only with the personal search. It starts at BasicResId and is replaced
        /// whenever a directory node is double-clicked.
        /// </summary>
        string m_zjml = DocxParse.common.GlobalPaper.BasicResId;
        public UCQuestions()
        {
            // The search replies and the finished downloads are passed to the UI thread with
            // BeginInvoke; this setting only switches off Windows Forms' cross-thread check.
            Control.CheckForIllegalCrossThreadCalls = false;
            // Must run before EventLoad, because EventLoad subscribes to the controls that this
            // call creates.
            InitializeComponent();
            AddTitleUnderline();
            EventLoad();
            // The Load handler is empty, so all setup happens in this constructor.
            this.Load += new EventHandler(UCQuestions_Load);
            //加载WPF资源列表控件
            this.ehSynchronRes.Child = ptSynchronRes;
            this.ehMyRes.Child = ptMyRes;

            // Lines and expand glyphs are turned off. Children are added only when a node is
            // double-clicked.
            this.tvwDirectory.ShowLines = false;
            this.tvwDirectory.ShowPlusMinus = false;
            // Image index 1 is keyed "content.png". The double-click handler treats nodes with
            // that index at levels 1 and 2 as selectable chapters.
            this.tvwDirectory.ImageList = this.tvwImage;
            // The collections are bound before any results arrive.
            ptSynchronRes.CustomResultList = m_CustomResResultList;
            this.ptMyRes.CustomResultList = this.m_CustomResMyResultList;
            // Textbook versions are requested in the background so the constructor does not wait
            // for them. The loaders post to this control with BeginInvoke, which needs the window
            // handle, so it is made first.
            IntPtr handle = this.Handle;
            // The thread only posts the call with BeginInvoke. GetIssuerChild itself then runs on
            // the UI thread once the message loop handles it, and it fills cbxVersion there.
            System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(InitVesionLoad));
            thread.Start();
            // The filter lists are loaded the same way.
            new System.Threading.Thread(new System.Threading.ThreadStart(InitMediaTypeLoad)).Start();
            // cbxWDType is filled from BasicResId, and the next loader fills cbxTBType from
            // BasicFrontResId.
            new System.Threading.Thread(new System.Threading.ThreadStart(InitBasicTypeLoad)).Start();
            new System.Threading.Thread(new System.Threading.ThreadStart(InitFrontBasicTypeLoad)).Start();
            // Both objects are built once per control instance.
            if (_officeEditor == null)
            {
                _officeEditor = new IAddin.OfficeOperate.OfficeEditor(this);
            }
            if (_mediaProperty == null)
            {
                _mediaProperty = new IAddin.OfficeOperate.MediaProperty();
                _mediaProperty.Width = 300;
                _mediaProperty.Height = 200;
            }

            // Runs last, after the result views are bound and the pagers exist.
            CreateInitData();
        }

        /// <summary>
        /// Fills both result views with ten sample entries built from a "测试文档" folder. The folder
        /// is looked for under QuestionTempDirPath when that path is set, and under the startup
        /// path only when it is empty. If QuestionTempDirPath is set but has no such folder, the
        /// startup folder is not tried, and the method just logs.
        /// </summary>
        private void CreateInitData()
        {
            // The list and both views are cleared first, so a repeated call does not duplicate
            // entries.
            InitQuestionList.Clear();
            this.ptMyRes.ClearResult();
            this.ptSynchronRes.ClearResult();
            if (!string.IsNullOrEmpty(IAddin.AppCache.QuestionTempDirPath)
                && NORNELOR.Tools.DirFile.IsExistDirectory(Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档")))
            {
                try
                {
                    // DownUrl and DownPath hold the same local path. When the file exists, a
                    // double-click on the entry takes the direct-insert branch and nothing is
                    // downloaded.
                    NORNELOR.WordImport.Source.CustomResResult cr = new NORNELOR.WordImport.Source.CustomResResult();
                    cr.ResFormat = "png";
                    cr.ResId = "2001";
                    cr.DownUrl = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "1.docx");
                    cr.ThumbnailPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "1.png");
                    cr.ResName = "题目一";
                    cr.DownPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "1.docx");
                    InitQuestionList.Add(cr);

                    NORNELOR.WordImport.Source.CustomResResult cr2 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr2.ResFormat = "png";
                    cr2.ResId = "2002";
                    cr2.DownUrl = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "2.docx");
                    cr2.ThumbnailPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "2.png");
                    cr2.ResName = "题目二";
                    cr2.DownPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "2.docx");
                    InitQuestionList.Add(cr2);

                    NORNELOR.WordImport.Source.CustomResResult cr3 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr3.ResFormat = "png";
                    cr3.ResId = "2003";
                    cr3.DownUrl = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "3.docx");
                    cr3.ThumbnailPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "3.png");
                    cr3.ResName = "题目三";
                    cr3.DownPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "3.docx");
                    InitQuestionList.Add(cr3);

                    NORNELOR.WordImport.Source.CustomResResult cr4 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr4.ResFormat = "png";
                    cr4.ResId = "2004";
                    cr4.DownUrl = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "4.docx");
                    cr4.ThumbnailPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "4.png");
                    cr4.ResName = "题目四";
                    cr4.DownPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "4.docx");
                    InitQuestionList.Add(cr4);

                    NORNELOR.WordImport.Source.CustomResResult cr5 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr5.ResFormat = "png";
                    cr5.ResId = "2005";
                    cr5.DownUrl = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "5.docx");
                    cr5.ThumbnailPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "5.png");
                    cr5.ResName = "题目五";
                    cr5.DownPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "5.docx");
                    InitQuestionList.Add(cr5);

                    NORNELOR.WordImport.Source.CustomResResult cr6 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr6.ResFormat = "png";
                    cr6.ResId = "2006";
                    cr6.DownUrl = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "6.docx");
                    cr6.ThumbnailPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "6.png");
                    cr6.ResName = "题目六";
                    cr6.DownPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "6.docx");
                    InitQuestionList.Add(cr6);

                    NORNELOR.WordImport.Source.CustomResResult cr7 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr7.ResFormat = "png";
                    cr7.ResId = "2007";
                    cr7.DownUrl = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "7.docx");
                    cr7.ThumbnailPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "7.png");
                    cr7.ResName = "题目七";
                    cr7.DownPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "7.docx");
                    InitQuestionList.Add(cr7);


                    NORNELOR.WordImport.Source.CustomResResult cr8 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr8.ResFormat = "png";
                    cr8.ResId = "2008";
                    cr8.DownUrl = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "8.docx");
                    cr8.ThumbnailPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "8.png");
                    cr8.ResName = "题目八";
                    cr8.DownPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "8.docx");
                    InitQuestionList.Add(cr8);

                    NORNELOR.WordImport.Source.CustomResResult cr9 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr9.ResFormat = "png";
                    cr9.ResId = "2009";
                    cr9.DownUrl = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "9.docx");
                    cr9.ThumbnailPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "9.png");
                    cr9.ResName = "题目九";
                    cr9.DownPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "9.docx");
                    InitQuestionList.Add(cr9);

                    NORNELOR.WordImport.Source.CustomResResult cr10 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr10.ResFormat = "png";
                    cr10.ResId = "2010";
                    cr10.DownUrl = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "10.docx");
                    cr10.ThumbnailPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "10.png");
                    cr10.ResName = "题目十";
                    cr10.DownPath = Path.Combine(IAddin.AppCache.QuestionTempDirPath, "测试文档", "10.docx");
                    InitQuestionList.Add(cr10);

                    // The entries go to the views only after all ten are built. If an exception
                    // occurs earlier, the entries already added stay in InitQuestionList but are
                    // never shown.
                    ptSynchronRes.AddResultPaperChild(InitQuestionList);
                    this.pageCtrSyncRes.PageSize = DocxParse.common.GlobalPaper.ResSearchPageSize;
                    this.pageCtrSyncRes.PageIndex = 1;
                    // Passes 1, whereas the search callbacks pass the total count from the server.
                    this.pageCtrSyncRes.DrawControl(1);

                    // The same list object feeds the personal view as well.
                    ptMyRes.AddResultPaperChild(InitQuestionList);
                    this.pageCtrMyRes.PageSize = DocxParse.common.GlobalPaper.ResSearchPageSize;
                    this.pageCtrMyRes.PageIndex = 1;
                    this.pageCtrMyRes.DrawControl(1);
                }
                catch (Exception adex)
                {
                    // A failure is only logged; the user sees no message.
                    Logger.SysWriteLog("模拟数据出错！原因：" + adex.Message);
                }

            }
            else if (string.IsNullOrEmpty(IAddin.AppCache.QuestionTempDirPath)
                && NORNELOR.Tools.DirFile.IsExistDirectory(Path.Combine(AppPath.StartupPath, "测试文档")))
            {
                try
                {
                    // Holds the same ten entries as the first branch, with IDs 2001 to 2010 and
                    // files n.docx and n.png.
                    NORNELOR.WordImport.Source.CustomResResult cr = new NORNELOR.WordImport.Source.CustomResResult();
                    cr.ResFormat = "png";
                    cr.ResId = "2001";
                    cr.DownUrl = Path.Combine(AppPath.StartupPath, "测试文档", "1.docx");
                    cr.ThumbnailPath = Path.Combine(AppPath.StartupPath, "测试文档", "1.png");
                    cr.ResName = "题目一";
                    cr.DownPath = Path.Combine(AppPath.StartupPath, "测试文档", "1.docx");
                    InitQuestionList.Add(cr);

                    NORNELOR.WordImport.Source.CustomResResult cr2 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr2.ResFormat = "png";
                    cr2.ResId = "2002";
                    cr2.DownUrl = Path.Combine(AppPath.StartupPath, "测试文档", "2.docx");
                    cr2.ThumbnailPath = Path.Combine(AppPath.StartupPath, "测试文档", "2.png");
                    cr2.ResName = "题目二";
                    cr2.DownPath = Path.Combine(AppPath.StartupPath, "测试文档", "2.docx");
                    InitQuestionList.Add(cr2);

                    NORNELOR.WordImport.Source.CustomResResult cr3 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr3.ResFormat = "png";
                    cr3.ResId = "2003";
                    cr3.DownUrl = Path.Combine(AppPath.StartupPath, "测试文档", "3.docx");
                    cr3.ThumbnailPath = Path.Combine(AppPath.StartupPath, "测试文档", "3.png");
                    cr3.ResName = "题目三";
                    cr3.DownPath = Path.Combine(AppPath.StartupPath, "测试文档", "3.docx");
                    InitQuestionList.Add(cr3);

                    NORNELOR.WordImport.Source.CustomResResult cr4 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr4.ResFormat = "png";
                    cr4.ResId = "2004";
                    cr4.DownUrl = Path.Combine(AppPath.StartupPath, "测试文档", "4.docx");
                    cr4.ThumbnailPath = Path.Combine(AppPath.StartupPath, "测试文档", "4.png");
                    cr4.ResName = "题目四";
                    cr4.DownPath = Path.Combine(AppPath.StartupPath, "测试文档", "4.docx");
                    InitQuestionList.Add(cr4);

                    NORNELOR.WordImport.Source.CustomResResult cr5 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr5.ResFormat = "png";
                    cr5.ResId = "2005";
                    cr5.DownUrl = Path.Combine(AppPath.StartupPath, "测试文档", "5.docx");
                    cr5.ThumbnailPath = Path.Combine(AppPath.StartupPath, "测试文档", "5.png");
                    cr5.ResName = "题目五";
                    cr5.DownPath = Path.Combine(AppPath.StartupPath, "测试文档", "5.docx");
                    InitQuestionList.Add(cr5);

                    NORNELOR.WordImport.Source.CustomResResult cr6 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr6.ResFormat = "png";
                    cr6.ResId = "2006";
                    cr6.DownUrl = Path.Combine(AppPath.StartupPath, "测试文档", "6.docx");
                    cr6.ThumbnailPath = Path.Combine(AppPath.StartupPath, "测试文档", "6.png");
                    cr6.ResName = "题目六";
                    cr6.DownPath = Path.Combine(AppPath.StartupPath, "测试文档", "6.docx");
                    InitQuestionList.Add(cr6);

                    NORNELOR.WordImport.Source.CustomResResult cr7 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr7.ResFormat = "png";
                    cr7.ResId = "2007";
                    cr7.DownUrl = Path.Combine(AppPath.StartupPath, "测试文档", "7.docx");
                    cr7.ThumbnailPath = Path.Combine(AppPath.StartupPath, "测试文档", "7.png");
                    cr7.ResName = "题目七";
                    cr7.DownPath = Path.Combine(AppPath.StartupPath, "测试文档", "7.docx");
                    InitQuestionList.Add(cr7);


                    NORNELOR.WordImport.Source.CustomResResult cr8 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr8.ResFormat = "png";
                    cr8.ResId = "2008";
                    cr8.DownUrl = Path.Combine(AppPath.StartupPath, "测试文档", "8.docx");
                    cr8.ThumbnailPath = Path.Combine(AppPath.StartupPath, "测试文档", "8.png");
                    cr8.ResName = "题目八";
                    cr8.DownPath = Path.Combine(AppPath.StartupPath, "测试文档", "8.docx");
                    InitQuestionList.Add(cr8);

                    NORNELOR.WordImport.Source.CustomResResult cr9 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr9.ResFormat = "png";
                    cr9.ResId = "2009";
                    cr9.DownUrl = Path.Combine(AppPath.StartupPath, "测试文档", "9.docx");
                    cr9.ThumbnailPath = Path.Combine(AppPath.StartupPath, "测试文档", "9.png");
                    cr9.ResName = "题目九";
                    cr9.DownPath = Path.Combine(AppPath.StartupPath, "测试文档", "9.docx");
                    InitQuestionList.Add(cr9);

                    NORNELOR.WordImport.Source.CustomResResult cr10 = new NORNELOR.WordImport.Source.CustomResResult();
                    cr10.ResFormat = "png";
                    cr10.ResId = "2010";
                    cr10.DownUrl = Path.Combine(AppPath.StartupPath, "测试文档", "10.docx");
                    cr10.ThumbnailPath = Path.Combine(AppPath.StartupPath, "测试文档", "10.png");
                    cr10.ResName = "题目十";
                    cr10.DownPath = Path.Combine(AppPath.StartupPath, "测试文档", "10.docx");
                    InitQuestionList.Add(cr10);           

                    ptSynchronRes.AddResultPaperChild(InitQuestionList);
                    this.pageCtrSyncRes.PageSize = DocxParse.common.GlobalPaper.ResSearchPageSize;
                    this.pageCtrSyncRes.PageIndex = 1;
                    this.pageCtrSyncRes.DrawControl(1);

                    ptMyRes.AddResultPaperChild(InitQuestionList);
                    this.pageCtrMyRes.PageSize = DocxParse.common.GlobalPaper.ResSearchPageSize;
                    this.pageCtrMyRes.PageIndex = 1;
                    this.pageCtrMyRes.DrawControl(1);
                }
                catch (Exception adex)
                {
                    Logger.SysWriteLog("模拟数据出错！原因：" + adex.Message);
                }
            }
            else
            {
                // Neither folder condition held, so both views stay empty.
                Logger.SysWriteLog("模拟数据路径不正确！");
            }
        }

        #region 事件
        /// <summary>
        /// Both result lists share one double-click handler. Text boxes, buttons and pager events
        /// start searches, while the filter combos only update fields.
        /// </summary>
        private void EventLoad()
        {
            this.ptSynchronRes.ListItemMouseDoubleClickEvent += ptSynchronRes_ListItemMouseDoubleClickEvent;
            this.ptMyRes.ListItemMouseDoubleClickEvent += ptSynchronRes_ListItemMouseDoubleClickEvent;
            this.cbxVersion.SelectedIndexChanged += new EventHandler(cbxVersion_SelectedIndexChanged);
            this.tvwDirectory.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(tvwDirectory_NodeMouseDoubleClick);

            this.tbxSyncResSearch.KeyDown += new KeyEventHandler(tbxSyncResSearch_KeyDown);
            this.cbxPX.SelectedIndexChanged += new EventHandler(cbxPX_SelectedIndexChanged);
            this.cbxMediaTypeTB.SelectedIndexChanged += new EventHandler(cbxMediaTypeTB_SelectedIndexChanged);
            this.cbxTBType.SelectedIndexChanged += new EventHandler(cbxTBType_SelectedIndexChanged);
            this.btnTBSearch.Click += new EventHandler(btnTBSearch_Click);
            this.tbxMyResSearch.KeyDown += new KeyEventHandler(tbxWDResSearch_KeyDown);
            this.cbxMediaTypeWD.SelectedIndexChanged += new EventHandler(cbxMediaTypeWD_SelectedIndexChanged);
            this.cbxWDType.SelectedIndexChanged += new EventHandler(cbxWDType_SelectedIndexChanged);
            this.btnMySearch.Click += new EventHandler(btnMySearch_Click);

            // OnPageChanged searches using the pager's own PageIndex, and OnGoToPageChanged
            // searches using the page number passed in.
            this.pageCtrMyRes.OnPageChanged += new EventHandler(pageCtrMyRes_OnPageChanged);
            this.pageCtrSyncRes.OnPageChanged += new EventHandler(pageCtrSyncRes_OnPageChanged);
            this.pageCtrMyRes.OnGoToPageChanged += new PagerCtrl.delegateGoToPage(pageCtrMyRes_OnGoToPageChanged);
            this.pageCtrSyncRes.OnGoToPageChanged += new PagerCtrl.delegateGoToPage(pageCtrSyncRes_OnGoToPageChanged);
        }

        /// <summary>
        /// Only stores the key; no search is started here, so the choice takes effect on the next
        /// cloud search.
        /// </summary>
        private void cbxPX_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the chosen sort label to the server's sort key. Any unlisted text falls back
            // to "creatertime", the same as the initial field value.
            switch (this.cbxPX.SelectedItem.ToString())
            {  
                case "综合排序":
                    this.m_syncsort = "default";
                    break;
                case "收藏量":
                    this.m_syncsort = "sccs";
                    break;
                case "使用量":
                    this.m_syncsort = "sycs";
                    break;
                case "评分":
                    this.m_syncsort = "pf";
                    break;
                case "访问量":
                    this.m_syncsort = "fwcs";
                    break;
                case "上传时间":
                    this.m_syncsort = "creatertime";
                    break;
                default:
                    this.m_syncsort = "creatertime";
                    break;
            }
        }


        private void UCQuestions_Load(object sender, EventArgs e)
        {
          
        }

        #region 多线程加载数据
        /// <summary>
        /// 加载教材版本数据
        /// </summary>
        private void InitVesionLoad()
        {
            // The arguments are the study section, an empty grade, the subject and the combo to
            // fill, in the order the delegate declares.
            this.BeginInvoke(new GetIssuerChild_Invoke(this.resSynBLL.GetIssuerChild),
              new object[] { DocxParse.common.GlobalPaper.StudySectioinId, string.Empty, DocxParse.common.GlobalPaper.SubjectId, this.cbxVersion });
        }

        /// <summary>
        /// 加载资源分类下载数据
        /// </summary>
        private void InitMediaTypeLoad()
        {
            // One call fills both year combos, the cloud one and the personal one.
            this.BeginInvoke(new GetMediaType_Invoke(this.resSynBLL.GetMediaTypeChild),
              new object[] { this.cbxMediaTypeTB, this.cbxMediaTypeWD});
        }

        /// <summary>
        /// 加载题型查询数据
        /// </summary>
        private void InitBasicTypeLoad()
        {
            // Fills the personal category combo, cbxWDType, using BasicResId.
            this.BeginInvoke(new GetResoureType_Invoke(this.resSynBLL.GetBacicResoureIDChild),
              new object[] { DocxParse.common.GlobalPaper.BasicResId, this.cbxWDType });
        }

        /// <summary>
        /// 初始化加载教学资源
        /// </summary>
        private void InitFrontBasicTypeLoad()
        {
            // Fills the cloud category combo, cbxTBType, using BasicFrontResId.
            this.BeginInvoke(new GetResoureType_Invoke(this.resSynBLL.GetBacicResoureIDFrontChild),
               new object[] { DocxParse.common.GlobalPaper.BasicFrontResId, this.cbxTBType });
        }
 
        /// <summary>
        /// 树节点双击操作
        /// </summary>
        private void tvwDirectory_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                TreeNode node = e.Node;
                // A level 1 or 2 node with image index 1 counts as a chapter. It is selected,
                // never expanded.
                if ((node.Level == 2 || node.Level == 1) && node.ImageIndex == 1)
                {
                    NORNELOR.Entity.Directory m = e.Node.Tag as NORNELOR.Entity.Directory;
                    this.m_synczjmlid = m.id;
                    if (m!=null)
                    {
                        // Index 1 is tabPage2, the cloud tab, because it is the second page added
                        // to tabConMain.
                        this.tabConMain.SelectedIndex = 1;

                        // The same chapter ID also becomes the personal search's chapter.
                        this.m_zjml = m.id;
                    }
                }
                else if (node.Level == 0 || node.Level == 1)
                {
                    // Children are requested only while the node has none. A node whose load added
                    // nothing is requested again on the next double-click.
                    if (node.Nodes.Count == 0)
                    {
                        if (node.Level == 0)
                        {
                            // Level 0 nodes carry a Version in Tag; level 1 nodes carry a
                            // Directory.
                            NORNELOR.Entity.Version m = node.Tag as NORNELOR.Entity.Version;
                            this.BeginInvoke(new AddNodeChild_Invoke(this.resSynBLL.GetDirectoryChild), new object[] { m.id, node });
                        }
                        else
                        {
                            NORNELOR.Entity.Directory m = node.Tag as NORNELOR.Entity.Directory;
                            this.BeginInvoke(new AddNodeChild_Invoke(this.resSynBLL.GetDirectoryChild), new object[] { m.id, node });
                            // Expanding a level 1 node also narrows the personal search to that
                            // directory.
                            this.m_zjml = m.id;
                        }
                    }
                }
              
            }
            catch (Exception ex)
            {
                // Any exception in this handler is shown to the user in an error box.
                NORNELOR.Utils.Common.WDMessageBox.ShowError(ex.Message);
            }
        }
        #endregion

        private void ptSynchronRes_ListItemMouseDoubleClickEvent(CustomResResult resResultSelect)
        {
            // An item already on disk at DownPath is inserted at once; any other is downloaded on
            // its own thread, and the progress handler inserts it when the download completes.
            if (resResultSelect != null && DirFile.IsExistFile(resResultSelect.DownPath))
            {
                // Inserts at the current Word selection through interop, with Missing.Value for
                // the optional parameters. Downloaded files go through OfficeEditor instead.
                Microsoft.Office.Interop.Word.Selection selection = IAddin.OfficeCache.WordApplication.Selection;
                string fileName = resResultSelect.DownPath;
                object range = Missing.Value;
                object confirmConversions = Missing.Value;
                object link = Missing.Value;
                object attachment = Missing.Value;
                selection.InsertFile(fileName, ref range, ref confirmConversions, ref link, ref attachment);
            }
            else if (resResultSelect != null)
            {
                if (!string.IsNullOrEmpty(resResultSelect.DownUrl))
                {
                    // The selected item is passed as the thread's start argument and received by
                    // DownLoadFile as an object.
                    new System.Threading.Thread(DownLoadFile).Start(resResultSelect);
                }
                else
                {
                    NORNELOR.Utils.Common.WDMessageBox.ShowError("对不起，试卷下载地址有错误！");
                }
            }
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="objResult"></param>
        private void DownLoadFile(object objResult)
        {
            // Marks the item as downloading with progress 0 before the transfer starts.
            CustomResResult resResult = objResult as CustomResResult;
            resResult.StartDown = true;
            resResult.DownValue = 0;
            DownLoadFileHelper downFileHelper = new DownLoadFileHelper(resResult);
            // The handler is subscribed before DownloadFile, so no progress report can come in
            // before it is attached.
            downFileHelper.DownLoadValueChangeEvent += new DownLoadFileHelper.dDownLoadValueChange(downFileHelper_DownLoadValueChangeEvent);
            // The full address is the http scheme, the configured download server name, a slash,
            // and DownUrl, which is taken as a path relative to that server.
            resResult.DownFullUrl = string.Format("http://{0}/{1}", OpenApiConfig.ResourceCenterDownloadServerName, resResult.DownUrl);
            // The file is written to DownPath, the same path the double-click handler checks on
            // later clicks.
            downFileHelper.DownloadFile(resResult.DownFullUrl, resResult.DownPath);
        }

        void downFileHelper_DownLoadValueChangeEvent(CustomResResult resResult, long currentSize, long totalSize)
        {
            // Progress is a percentage of the two sizes. For example, 512 of 2048 bytes gives 512
            // / 2048 * 100 = 25.
            double current = Convert.ToDouble(currentSize);
            double total = Convert.ToDouble(totalSize);

            resResult.DownValue = current / total * 100;
            // The insert fires only when the current size equals the total size exactly. That also
            // holds when both are 0, and then DownValue is forced to 100.
            if (currentSize == totalSize)
            {
                resResult.DownValue = 100;
                resResult.StartDown = false;
                // Raised on the download thread; the insert and its messages belong to the UI thread.
                this.BeginInvoke(new Action<string>(InsertFileToDocument), resResult.DownPath);
            }
        }

        /// <summary>
        /// 教材版本切换事件
        /// </summary>
        private void cbxVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
           ComBoxItem item = this.cbxVersion.SelectedItem as ComBoxItem;
            // A null item, an empty ID or the ID "0" loads nothing, and the tree keeps its current
            // nodes.
            if (item != null && item.ID != string.Empty && item.ID != "0")
            {
                // GetJCXXChild receives the tree and fills it. It runs on the UI thread after this
                // handler returns.
                this.BeginInvoke(new GetResoureChild_Invoke(this.resSynBLL.GetJCXXChild), new object[] { item.ID, this.tvwDirectory });
            }
        }

        private void cbxMediaTypeWD_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection that is not a ComBoxItem, such as the plain strings the designer adds,
            // clears this filter.
            ComBoxItem item = this.cbxMediaTypeWD.SelectedItem as ComBoxItem;
            if (item != null && item.ID != string.Empty && item.ID != "0")
            {
                this.m_mtlxMy = item.ID;
            }
            else
            {
                this.m_mtlxMy = string.Empty;
            }
        }

        private void cbxWDType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComBoxItem item = this.cbxWDType.SelectedItem as ComBoxItem;
            if (item != null && item.ID != string.Empty && item.ID != "0")
            {
                this.m_zylmMy = item.ID;
            }
            else
            {
                this.m_zylmMy = string.Empty;
            }
        }

        private void tbxWDResSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter always restarts the search from page 1.
            if (e.KeyCode == Keys.Return)
            {
                StartSearchMyRecource(1);
            }
        }

        private void btnMySearch_Click(object sender, EventArgs e)
        {
            StartSearchMyRecource(1);
        }

        private void pageCtrMyRes_OnPageChanged(object sender, EventArgs e)
        {
            // Uses the page the pager has already moved to.
            StartSearchMyRecource(this.pageCtrMyRes.PageIndex);
        }
        private void pageCtrMyRes_OnGoToPageChanged(int curPage)
        {
            StartSearchMyRecource(curPage);
        }

        private void pageCtrSyncRes_OnGoToPageChanged(int curPage)
        {
            StartSearchSyncRecource(curPage);
        }
        #endregion

        /// <summary>
        /// Holds the delegate of the latest personal search. The callback reads the delegate from
        /// AsyncState rather than from this field.
        /// </summary>
        GetResMyInvoke getResHandler;
        /// <summary>
        /// 开始搜个人应用资源
        /// </summary>
        /// <param name="index"></param>
        private void StartSearchMyRecource(int index)
        {
            // Results are cleared before the request. Unlike the cloud search there is no
            // in-flight flag, so each trigger starts a new request.
            this.ptMyRes.ClearResult();
            getResHandler = new GetResMyInvoke(this.resSynBLL.GetResMyByInfo);
            // Arguments: the trimmed keyword, category, media type, study section, grade, subject,
            // chapter, page number and MyResPageSize. The delegate itself is passed last as the
            // state.
            getResHandler.BeginInvoke(this.tbxMyResSearch.Text.Trim(), m_zylmMy, m_mtlxMy,
                DocxParse.common.GlobalPaper.StudySectioinId, DocxParse.common.GlobalPaper.GradeId, DocxParse.common.GlobalPaper.SubjectId, m_zjml,
                index.ToString(),DocxParse.common.GlobalPaper.MyResPageSize.ToString(),
                new AsyncCallback(ar => this.BeginInvoke(new AsyncCallback(AsyncCallbackGetResMyInfo), ar)), getResHandler);
        }
        public void AsyncCallbackGetResMyInfo(IAsyncResult asyncResult)
        {
            try
            {
                // Runs on the UI thread. EndInvoke goes to the delegate that began this call, which
                // travels as its state; the getResHandler field may already hold a newer search.
                JsResResultMy kselResults = ((GetResMyInvoke)asyncResult.AsyncState).EndInvoke(asyncResult);
                // content[0] carries the paging data (curpage and totalcount), while the records
                // are read from content[1]. Fewer than two entries, or no records, counts as no
                // match.
                if (kselResults != null && kselResults.content != null && kselResults.content.Count > 1 && kselResults.content[1].records.Count > 0)
                {
                    this.pageCtrMyRes.PageSize = DocxParse.common.GlobalPaper.MyResPageSize;
                    this.pageCtrMyRes.PageIndex = kselResults.content[0].curpage;
                    // The pager is drawn from the server's total count and current page, not from
                    // the page that was requested.
                    this.pageCtrMyRes.DrawControl(kselResults.content[0].totalcount);
                    this.ptMyRes.AddResultMyChild(kselResults);
                }
                else
                {
                    // With no results, the pager is reset to page 0 and 0 records, and the user is
                    // told nothing matched. A failed request resets it the same way and is shown.
                    this.pageCtrMyRes.PageIndex = 0;
                    this.pageCtrMyRes.RecordCount = 0;
                    System.Windows.Forms.MessageBox.Show("未搜索到匹配的试题", "我的试题搜索", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                Logger.SysWriteLog("搜索我的试题有错误，错误原因：" + ex.Message);
                this.pageCtrMyRes.PageIndex = 0;
                this.pageCtrMyRes.RecordCount = 0;
                NORNELOR.Utils.Common.WDMessageBox.ShowError("搜索我的试题有错误，错误原因：" + ex.Message);
            }
        }

        /// <summary>
        /// A button click restarts the search from page 1.
        /// </summary>
        private void btnTBSearch_Click(object sender, EventArgs e)
        {
            StartSearchSyncRecource(1);
        }
        private void cbxTBType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComBoxItem item = this.cbxTBType.SelectedItem as ComBoxItem;
            // An empty ID, the ID "0" or a non-ComBoxItem selection clears the category filter.
            if (item != null && item.ID != string.Empty && item.ID != "0")
            {
                m_synccatid = item.ID;
            }
            else
            {
                m_synccatid = string.Empty;
            }
        }

        private void cbxMediaTypeTB_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComBoxItem item = this.cbxMediaTypeTB.SelectedItem as ComBoxItem;
            // An empty ID, the ID "0" or a non-ComBoxItem selection clears the media-type filter.
            if (item != null && item.ID != string.Empty && item.ID != "0")
            {
                m_syncmediatype = item.ID;
            }
            else
            {
                m_syncmediatype = string.Empty;
            }
        }

        private void tbxSyncResSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                StartSearchSyncRecource(1);
            }
        }

        /// <summary>
        /// True while a cloud search is in flight. Set here and cleared by the callback, both on
        /// the UI thread.
        /// </summary>
        private bool _isStartSearch = false;
        /// <summary>
        /// Because the flag allows only one cloud search at a time, this field still holds the
        /// delegate that began the request when the callback calls EndInvoke.
        /// </summary>
        GetResSyncInvoke getSyncResHandler;
        /// <summary>
        /// 开始在线同步资源搜索
        /// </summary>
        /// <param name="index"></param>
        private void StartSearchSyncRecource(int index)
        {

            // A trigger that arrives while a search is in flight is dropped, not queued, and that
            // includes page changes.
            if (this._isStartSearch)
            {
                return;
            }
            _isStartSearch = true;
            this.ptSynchronRes.ClearResult();
            getSyncResHandler = new GetResSyncInvoke(this.resSynBLL.GetResSyncByInfo);

            // Sort order and the descending flag ("1") are sent with every cloud search. The
            // chapter filter comes only from a leaf picked in the directory tree.
            // Pages of ResSearchPageSize, the size the pager is drawn with.
            getSyncResHandler.BeginInvoke(this.tbxSyncResSearch.Text.Trim(), m_synccatid, m_syncmediatype, m_synczjmlid, m_syncsort,m_syncifdesc,
                index.ToString(), DocxParse.common.GlobalPaper.ResSearchPageSize.ToString(),
                 new AsyncCallback(ar => this.BeginInvoke(new AsyncCallback(AsyncCallbackGetResSyncInfo), ar)), getSyncResHandler);
        }
        /// <summary>
        /// Runs on the UI thread, posted there by the request's callback. Every path, a failed
        /// request included, sets _isStartSearch back to false. If it stayed true,
        /// StartSearchSyncRecource would return at once and no further cloud search or page change
        /// would be sent.
        /// </summary>
        public void AsyncCallbackGetResSyncInfo(IAsyncResult asyncResult)
        {
            try
            {
                // EndInvoke throws here if the request failed, and the catch below handles it.
                JsResResultSync syncResults = getSyncResHandler.EndInvoke(asyncResult);
                // An unsuccessful reply shows no message. The list was already cleared, and the
                // pager keeps its previous state.
                if (syncResults == null || !syncResults.Success)
                {
                    this._isStartSearch = false;
                    return;
                }

                // For cloud replies, paging data and records both come from content[0], and
                // totalrow gives the record count.
                if (syncResults != null && syncResults.content != null && syncResults.content.Count > 0 && syncResults.content[0].records.Count>0)
                {
                    this.pageCtrSyncRes.PageSize = DocxParse.common.GlobalPaper.ResSearchPageSize;
                    this.pageCtrSyncRes.PageIndex = syncResults.content[0].curpage;
                    this.pageCtrSyncRes.DrawControl(syncResults.content[0].totalrow);
                    this.ptSynchronRes.AddResultSyncChild(syncResults);
                }
                else
                {
                    // With no records, the pager is redrawn for 0 rows at page 0 before the user
                    // is told.
                    this.pageCtrSyncRes.PageSize = DocxParse.common.GlobalPaper.ResSearchPageSize;
                    this.pageCtrSyncRes.PageIndex = 0;
                    this.pageCtrSyncRes.DrawControl(0);
                    System.Windows.Forms.MessageBox.Show("未搜索到匹配的试题！", "试题搜索", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                this._isStartSearch = false;
            }
            catch (Exception ex)
            {
                // The error is logged, the pager is reset to page 0 with 0 rows, and the message
                // is shown.
                Logger.SysWriteLog("搜索同步试题有错误，错误原因：" + ex.Message);
                this.pageCtrSyncRes.PageIndex = 0;
                this.pageCtrSyncRes.DrawControl(0);
                NORNELOR.Utils.Common.WDMessageBox.ShowError("搜索同步试题有错误，错误原因：" + ex.Message);
            }
            finally
            {
                this._isStartSearch = false;
            }
        }

        private void pageCtrSyncRes_OnPageChanged(object sender, EventArgs e)
        {
            // Sends the pager's current page, unless a search is already running.
            StartSearchSyncRecource(this.pageCtrSyncRes.PageIndex);
        }

        /// <summary>
        /// 资源插入事件
        /// </summary>
        /// <param name="path"></param>
        private void InsertFileToDocument(string path)
        {
            // Runs on the UI thread, posted there by the progress handler. A false return shows
            // OfficeEditor's Error text.
            if (!_officeEditor.Insert(path, _mediaProperty))
            {
                NORNELOR.Utils.Common.WDMessageBox.ShowError(this._officeEditor.Error);
            }
        }

        private delegate void AddNodeChild_Invoke(string id, TreeNode node);
        private delegate void GetDownLoadUrl_Invoke(string id);
        /// <summary>
        /// Matches RestResSynBLL.GetIssuerChild, used with Control.BeginInvoke in InitVesionLoad.
        /// </summary>
        private delegate void GetIssuerChild_Invoke(string studysection, string grade, string subject, ComboBox combox);
        private delegate void GetMediaType_Invoke(ComboBox cbxTB, ComboBox cbxWD);
        /// <summary>
        /// The parameter order must match the arguments passed in StartSearchMyRecource, because
        /// BeginInvoke takes them positionally before the callback and the state.
        /// </summary>
        private delegate JsResResultMy GetResMyInvoke(string keyword, string zylm, string mtlx, string xd, string nj, string km, string zjml, string pageindex, string itemsbypage);
        private delegate JsResResult GetResResultById_Invoke(string id);
        /// <summary>
        /// The parameter order must match StartSearchSyncRecource: keyword, category, media type,
        /// chapter, sort, descending flag, page number and page size.
        /// </summary>
        private delegate JsResResultSync GetResSyncInvoke(string keyword, string cat, string mediatype, string zjmlid, string sort, string ifdesc, string pageindex, string itemsbypage);
        private delegate JsResourceType GetResTypeById_Invoke(string id);
        private delegate void GetResoureChild_Invoke(string id, TreeView tvwRes);
        private delegate void GetResoureType_Invoke(string id, ComboBox cbxResType);
    }
}
