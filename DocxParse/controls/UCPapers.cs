/*
 * Lets the user browse textbook versions and directories, search two paged lists of papers, and
 * insert a chosen paper file into the document through OfficeEditor. The constructor wires events
 * and binds two observable collections to the hosted PaperTemplate lists. It also fills the
 * version, year and category boxes from worker threads, which post their work back to the
 * control's thread. Filter boxes only store their choice in m_ fields. A search reads those fields
 * when a button, Enter, a pager or a directory double-click starts it; it runs its RestResSynBLL
 * call through a delegate's BeginInvoke and handles the reply on the UI thread. Double-clicking a
 * result either inserts the already-downloaded file or downloads it on a new thread and inserts it
 * when the download completes.
 */
using System;

using System.IO;
using System.Web;
using System.Threading;
using System.Windows.Forms;
using System.Collections.ObjectModel;

using IAddin.OfficeOperate;

using CloudResource.WPFControls;

using NORNELOR.Tools;
using NORNELOR.Utils;
using NORNELOR.Entity;
using NORNELOR.Controls;
using NORNELOR.Utils.Common;
using NORNELOR.Utils.Config;
using NORNELOR.Controls.WinControls;

using NORNELOR.WordImport.Source;
using NORNELOR.WordImport.DAL;

using DocxParse.common;

namespace DocxParse.controls
{
    /// <summary>
    /// 试卷资源
    /// </summary>
    public partial class UCPapers : IAddin.CustomPaneUserControl
    {
        /// <summary>
        /// Signatures for the RestResSynBLL calls. GetIssuerChild_Invoke, GetResoureChild_Invoke,
        /// GetResoureType_Invoke and AddNodeChild_Invoke are posted to a control's thread with
        /// Control.BeginInvoke. GetResMyInvoke and GetResSyncInvoke are started with the delegate's
        /// own BeginInvoke, so the search runs off the UI thread.
        /// </summary>
        private delegate void GetIssuerChild_Invoke(string studysection, string grade, string subject, ComboBox combox);
        private delegate NORNELOR.Entity.JsResourceType GetResTypeById_Invoke(string id);
        private delegate NORNELOR.Entity.JsResResult GetResResultById_Invoke(string id);
        private delegate void GetResoureChild_Invoke(string id, TreeView tvwRes);
        private delegate void GetResoureType_Invoke(string id, ComboBox cbxResType);
        private delegate void AddNodeChild_Invoke(string id, TreeNode node);//通过Id获取下级的信息    
        private delegate void GetDownLoadUrl_Invoke(string id);
        private delegate NORNELOR.Entity.JsResResultMy GetResMyInvoke(string keyword, string zylm, string mtlx, string xd, string nj, string km, string zjml, string pageindex, string itemsbypage);
        private delegate NORNELOR.Entity.JsResResultSync GetResSyncInvoke(string keyword, string cat, string mediatype, string zjmlid, string sort, string ifdesc, string pageindex, string itemsbypage);
        private delegate void GetMediaType_Invoke(ComboBox cbxTB, ComboBox cbxWD);
        /// <summary>
        /// Created in the constructor; InsertFileToDocument uses it to insert files, and it exposes
        /// Error when Insert returns false.
        /// </summary>
        private IAddin.OfficeOperate.OfficeEditor _officeEditor;       //插入媒体属性
        /// <summary>
        /// Size passed with every insert, set to 300 by 200 in the constructor.
        /// </summary>
        private IAddin.OfficeOperate.MediaProperty _mediaProperty;     //媒体属性
        /// <summary>
        /// WPF lists placed in ElementHosts: ptSynPaper on tab index 1 of tabConMain, ptMyPaper on
        /// tab index 2.
        /// </summary>
        private PaperTemplate ptSynPaper = new PaperTemplate();//同步试卷
        private PaperTemplate ptMyPaper = new PaperTemplate();//我的试卷
        private RestResSynBLL resSynBLL = new RestResSynBLL();
        /// <summary>
        /// Bound as the CustomResultList of ptSynPaper and ptMyPaper in the constructor, so the
        /// hosted lists show whatever these collections hold.
        /// </summary>
        public ObservableCollection<CustomResResult> m_CustomResResultList = new ObservableCollection<CustomResResult>();
        public ObservableCollection<CustomResResult> m_CustomResMyResultList = new ObservableCollection<CustomResResult>();
        /// <summary>
        /// Hold the search delegates between BeginInvoke and EndInvoke, and each new search
        /// overwrites them. The my-papers callback takes its delegate from AsyncState instead. The
        /// synchronized callback reads getSyncResHandler, which holds the right delegate because
        /// only one synchronized search can be pending.
        /// </summary>
        GetResMyInvoke getResHandler;
        GetResSyncInvoke getSyncResHandler;
        /// <summary>
        /// Filter state read when a search starts. Choosing 全部 (ID "0") resets category fields to
        /// the GlobalPaper base ids and year fields to empty. m_zjml is set from the directory tree
        /// and sent by both searches.
        /// </summary>
        private string m_zylmMy = GlobalPaper.BasicPaperId;
        private string m_sjnfMy = string.Empty;
        private string m_synccatid = GlobalPaper.BasicFrontPaperId;
        private string m_syncsjnf = string.Empty;
        /// <summary>
        /// Sort key sent with the synchronized search, set from cbxPX; m_syncifdesc stays "1"
        /// because nothing in this class assigns it.
        /// </summary>
        private string m_syncsort = "creatertime";
        private string m_syncifdesc = "1";
        private string m_zjml = "";
        private bool _isStartSearch = false;
        /// <summary>
        /// InitializeComponent must run before EventLoad, which subscribes to the controls it
        /// creates. The four loader threads start only after the handle exists, as the comment
        /// below explains.
        /// </summary>
        public UCPapers()
            : base()
        {
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            InitializeComponent();
            this.AddTitleUnderline();
            EventLoad();
            this.Load += new EventHandler(UCPapers_Load);

            // The ElementHosts were created with no child; the WPF lists are attached here, and
            // their result collections are bound just below.
            this.ehSynchronRes.Child = this.ptSynPaper;
            this.ehMyRes.Child = this.ptMyPaper;

            this.tvwDirectory.ShowLines = true;
            this.tvwDirectory.ShowPlusMinus = true;
            // Level 1 or 2 nodes that use image index 1 of this list make the tree double-click
            // handler search at once.
            this.tvwDirectory.ImageList = this.tvwImage;

            this.ptSynPaper.CustomResultList = m_CustomResResultList;
            this.ptMyPaper.CustomResultList = m_CustomResMyResultList;

            // Each list loads on its own thread so the pane appears without waiting on the server.
            // The loaders only post their work to the control's thread with BeginInvoke, which
            // needs the window handle, so it is made first.
            IntPtr handle = this.Handle;
            // The four loaders fill different boxes (version, both years, and the two category
            // boxes), so they may finish in any order.
            Thread thrdLoadVerson = new Thread(new ThreadStart(this.InitVesionLoad));
            thrdLoadVerson.Start();

            Thread thrdYear = new Thread(new ThreadStart(this.InitYearLoad));
            thrdYear.Start();

            Thread thrdBasicType = new Thread(new ThreadStart(this.InitBasicTypeLoad));
            thrdBasicType.Start();

            Thread thrdFrontShowBasic = new Thread(new ThreadStart(this.InitFrontBasicTypeLoad));
            thrdFrontShowBasic.Start();

            // Both fields are still null when the constructor reaches here, so each construction
            // creates a new OfficeEditor and MediaProperty.
            if (_officeEditor == null)
            {
                _officeEditor = new OfficeEditor(this);
            }

            if (_mediaProperty == null)
            {
                _mediaProperty = new MediaProperty();
                _mediaProperty.Width = 300;
                _mediaProperty.Height = 200;
            }
        }

        /// <summary>
        /// Both lists share one double-click handler, since its download-or-insert logic depends
        /// only on the CustomResResult passed in. Filter boxes only update fields; searches start
        /// only from the buttons, Enter, the pagers and the tree.
        /// </summary>
        private void EventLoad()
        {
            this.ptSynPaper.ListItemMouseDoubleClickEvent += new PaperTemplate.dListItemMouseDoubleClick(ptSynPaper_ListItemMouseDoubleClickEvent);
            this.ptMyPaper.ListItemMouseDoubleClickEvent += new PaperTemplate.dListItemMouseDoubleClick(ptSynPaper_ListItemMouseDoubleClickEvent);
            this.cbxVersion.SelectedIndexChanged += new EventHandler(cbxVersion_SelectedIndexChanged);
            this.tvwDirectory.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(tvwDirectory_NodeMouseDoubleClick);
            this.tbxSyncResSearch.KeyDown += new KeyEventHandler(tbxSyncResSearch_KeyDown);
            this.cbxPX.SelectedIndexChanged += new EventHandler(cbxPX_SelectedIndexChanged);
            this.cbxYearTB.SelectedIndexChanged += new EventHandler(cbxYearTB_SelectedIndexChanged);
            this.cbxTBType.SelectedIndexChanged += new EventHandler(cbxTBType_SelectedIndexChanged);
            this.btnTBSearch.Click += new EventHandler(btnTBSearch_Click);
            this.tbxMyResSearch.KeyDown += new KeyEventHandler(tbxWDResSearch_KeyDown);
            this.cbxYearWD.SelectedIndexChanged += new EventHandler(cbxYearWD_SelectedIndexChanged);
            this.cbxWDType.SelectedIndexChanged += new EventHandler(cbxWDType_SelectedIndexChanged);
            this.btnMySearch.Click += new EventHandler(btnMySearch_Click);
            this.pageCtrMyRes.OnPageChanged += new EventHandler(pageCtrMyRes_OnPageChanged);
            this.pageCtrMyRes.OnGoToPageChanged += new PagerCtrl.delegateGoToPage(pageCtrMyRes_OnGoToPageChanged);
            this.pageCtrSyncRes.OnPageChanged += new System.EventHandler(this.pageCtrSyncRes_OnPageChanged);
            this.pageCtrSyncRes.OnGoToPageChanged += new PagerCtrl.delegateGoToPage(pageCtrSyncRes_OnGoToPageChanged);
        }
        #region 同步试卷
        /// <summary>
        /// 排序方式
        /// </summary>
        private void cbxPX_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the display text of the designer's Items to the server's sort key, and any
            // unmatched text falls back to creatertime. The new key is used by the next search;
            // changing the box does not start one.
            switch (this.cbxPX.SelectedItem.ToString())
            {
                case "综合排序": m_syncsort = "default"; break;
                case "收藏量": m_syncsort = "sccs"; break;
                case "使用量": m_syncsort = "sycs"; break;
                case "评分": m_syncsort = "pf"; break;
                case "访问量": m_syncsort = "fwcs"; break;
                case "上传时间": m_syncsort = "creatertime"; break;
                default: m_syncsort = "creatertime"; break;
            }
        }

        private void UCPapers_Load(object sender, EventArgs e)
        {
        }

        //加载教材版本
        private void InitVesionLoad()
        {
            // Runs on its own thread but only posts GetIssuerChild to cbxVersion's thread, so the
            // BLL call and the combo fill both happen on the UI thread; the grade argument is
            // passed empty.
            this.cbxVersion.BeginInvoke(new GetIssuerChild_Invoke(this.resSynBLL.GetIssuerChild), GlobalPaper.StudySectioinId, string.Empty, GlobalPaper.SubjectId, this.cbxVersion);
        }
        private void InitYearLoad()
        {
            // Started on a worker thread, so the first call re-posts itself to the UI thread and
            // returns; the posted call does the work.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ThreadStart(this.InitYearLoad));
                return;
            }
            this.cbxYearTB.Items.Clear();
            this.cbxYearWD.Items.Clear();

            // A single 全部 item with ID "0", which the year handlers treat as no year filter; the
            // same item objects go into both boxes.
            NORNELOR.Entity.ComBoxItem item = new NORNELOR.Entity.ComBoxItem("0", "全部");

            this.cbxYearTB.Items.Add(item);
            this.cbxYearWD.Items.Add(item);

            // Adds the current year down to 2000 inclusive, newest first, with the bare number as
            // ID and the number plus 年 as text; for a current year N that is N − 1999 entries
            // after 全部.
            int year = DateTime.Now.Year;
            while (year >= 2000)
            {
                ComBoxItem yearItem = new ComBoxItem(year.ToString(), year.ToString() + "年");
                this.cbxYearTB.Items.Add(yearItem);
                this.cbxYearWD.Items.Add(yearItem);
                year--;
            }
        }
        /// <summary>
        /// Fills the my-papers category box with the children of GlobalPaper.BasicResId, posted to
        /// the box's thread like the version loader.
        /// </summary>
        private void InitBasicTypeLoad()
        {
            //试卷查询
            this.cbxWDType.BeginInvoke(new GetResoureType_Invoke(this.resSynBLL.GetBacicResoureIDChild), GlobalPaper.BasicResId, cbxWDType);
        }
        /// <summary>
        /// Same as InitBasicTypeLoad, but fills the synchronized category box from
        /// GlobalPaper.BasicFrontResId.
        /// </summary>
        private void InitFrontBasicTypeLoad()
        {
            this.cbxTBType.BeginInvoke(new GetResoureType_Invoke(this.resSynBLL.GetBacicResoureIDFrontChild), GlobalPaper.BasicFrontResId, cbxTBType);
        }

        /// <summary>
        /// 点击右侧目录进行搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwDirectory_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Level 0 nodes carry a Version tag and deeper nodes a Directory tag, as the casts
            // below expect.
            TreeNode node = e.Node;
            // A level 1 or 2 node with image 1 and a Directory tag searches at once with its id
            // and skips loading children.
            if ((node.Level == 2 || node.Level == 1) && node.ImageIndex == 1)
            {
                NORNELOR.Entity.Directory directory = e.Node.Tag as NORNELOR.Entity.Directory;
                if (directory != null)
                {
                    //跳转到右侧页面
                    this.tabConMain.SelectedIndex = 1;
                    this.m_zjml = directory.id;
                    StartSearchSyncPaper(1);
                    return;
                }
            }
            // Otherwise, children load lazily the first time an empty level 0 or 1 node is
            // double-clicked. A node that already has children leaves m_zjml unchanged, so the
            // search below uses whatever was last set.
            if (node.Level == 0 || node.Level == 1)
            {
                if (node.Nodes.Count == 0)
                {
                    if (node.Level == 0)
                    {
                        NORNELOR.Entity.Version version = node.Tag as NORNELOR.Entity.Version;
                        // Posted, not called, so GetDirectoryChild adds the nodes after this
                        // handler returns; the search below is started before the children appear.
                        this.tvwDirectory.BeginInvoke(new AddNodeChild_Invoke(resSynBLL.GetDirectoryChild), new object[] { version.id, node });
                        this.m_zjml = version.id;
                    }
                    else
                    {
                        NORNELOR.Entity.Directory directory = node.Tag as NORNELOR.Entity.Directory;
                        this.tvwDirectory.BeginInvoke(new AddNodeChild_Invoke(resSynBLL.GetDirectoryChild), new object[] { directory.id, node });
                        this.m_zjml = directory.id;
                    }
                }
            }

            //跳转到右侧页面
            this.tabConMain.SelectedIndex = 1;
            //又开始查询
            this.StartSearchSyncPaper(1);
        }

        /// <summary>
        /// 同步试卷列表的双击
        /// </summary>
        /// <param name="resResultSelect"></param>
        private void ptSynPaper_ListItemMouseDoubleClickEvent(CustomResResult resResultSelect)
        {
            // Files are cached at DownPath. An existing file is inserted straight away; otherwise
            // the file is downloaded on a new thread and the completion event inserts it.
            if (resResultSelect != null)
            {
                //检查目录
                if (!DirFile.IsExistDirectory(resResultSelect.FileDirectoryPath))
                {
                    // The folder must exist before the download writes to DownPath.
                    DirFile.CreateDirectory(resResultSelect.FileDirectoryPath);
                }

                if (!DirFile.IsExistFile(resResultSelect.DownPath))
                {
                    // A null or empty DownUrl cannot be downloaded, so the user sees an error and
                    // nothing is inserted.
                    if (resResultSelect.DownUrl != null && resResultSelect.DownUrl != string.Empty)
                    {
                        Thread thread = new Thread(DownLoadFile);
                        thread.Start(resResultSelect);
                    }
                    else
                    {
                        WDMessageBox.ShowError("对不起，试卷下载地址有错误！");
                    }
                }
                else//已下载过，则直接插入
                {
                    InsertFileToDocument(resResultSelect.DownPath);
                }
            }
        }

        /// <summary>
        /// 开始下载文件
        /// </summary>
        /// <param name="objResult"></param>
        private void DownLoadFile(object objResult)
        {
            // Runs on the thread started by the list double-click. StartDown and DownValue are
            // reset before the helper reports any progress for this result.
            CustomResResult resResult = objResult as CustomResResult;
            resResult.StartDown = true;
            resResult.DownValue = 0;
            DownLoadFileHelper fileDown = new DownLoadFileHelper(resResult);
            fileDown.DownLoadValueChangeEvent += new DownLoadFileHelper.dDownLoadValueChange(downFileHelper_DownLoadValueChangeEvent);
            fileDown.DownloadCompleteEvent += new DownLoadFileHelper.dDownLoadComplete(downFileHelper_DownloadCompleteEvent);

            resResult.DownFullUrl = resResult.DownUrl.IndexOf("http") == 0 ? resResult.DownUrl : string.Format("http://{0}/{1}", OpenApiConfig.ResourceCenterDownloadServerName, resResult.DownUrl);
            fileDown.DownloadFile(resResult.DownFullUrl, resResult.DownPath);
        }

        /// <summary>
        /// 下载完成的事件
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="resResult"></param>
        private void downFileHelper_DownloadCompleteEvent(string filename, CustomResResult resResult)
        {
            // Raised on the download thread; the insert and its messages belong to the UI thread.
            this.BeginInvoke(new Action<string>(this.InsertFileToDocument), filename);
        }

        /// <summary>
        /// Turns bytes into a percentage, so 512 of 2048 bytes gives 25. When currentSize reaches
        /// totalSize, the value is pinned to 100 and StartDown is cleared.
        /// </summary>
        private void downFileHelper_DownLoadValueChangeEvent(CustomResResult resResult, long currentSize, long totalSize)
        {
            double dCurrentSize = Convert.ToDouble(currentSize);
            double dTotalSize = Convert.ToDouble(totalSize);
            resResult.DownValue = dCurrentSize / dTotalSize * 100;
            if (currentSize == totalSize) { resResult.DownValue = 100; resResult.StartDown = false; }
        }
        #endregion

        #region 试卷资源查询

        /// <summary>
        /// 教材版本选择变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a real version (ID neither empty nor "0") reloads the tree; picking the
            // placeholder leaves the tree as it was.
            ComBoxItem cbxItem = this.cbxVersion.SelectedItem as ComBoxItem;
            if (cbxItem != null && cbxItem.ID != string.Empty && cbxItem.ID != "0")
            {
                this.tvwDirectory.BeginInvoke(new GetResoureChild_Invoke(this.resSynBLL.GetJCXXChild), cbxItem.ID, this.tvwDirectory);
            }
        }

        /// <summary>
        /// 我的试卷年份
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxYearWD_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the year for the next my-papers search; 全部 or no selection clears the year
            // filter.
            NORNELOR.Entity.ComBoxItem cbxItem = this.cbxYearWD.SelectedItem as NORNELOR.Entity.ComBoxItem;
            if (cbxItem != null && cbxItem.ID != string.Empty && cbxItem.ID != "0")
            {
                this.m_sjnfMy = cbxItem.ID;
            }
            else
            {
                this.m_sjnfMy = string.Empty;
            }
        }

        /// <summary>
        /// 我的资源资源分类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxWDType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the category for the next my-papers search; 全部 or no selection falls back to
            // GlobalPaper.BasicPaperId, never to an empty value.
            NORNELOR.Entity.ComBoxItem cbxItem = this.cbxWDType.SelectedItem as NORNELOR.Entity.ComBoxItem;

            if (cbxItem != null && cbxItem.ID != string.Empty && cbxItem.ID != "0")
            {
                this.m_zylmMy = cbxItem.ID;
            }
            else
            {
                this.m_zylmMy = GlobalPaper.BasicPaperId;
            }
        }

        private void tbxWDResSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.StartSearchMyPaper(1);
            }
        }
        private void btnMySearch_Click(object sender, EventArgs e)
        {
            this.StartSearchMyPaper(1);
        }
        /// <summary>
        /// The pager has already moved, so its PageIndex is the page to fetch.
        /// </summary>
        private void pageCtrMyRes_OnPageChanged(object sender, EventArgs e)
        {
            StartSearchMyPaper(this.pageCtrMyRes.PageIndex);
        }

        private void pageCtrMyRes_OnGoToPageChanged(int curPage)
        {
            this.StartSearchMyPaper(curPage);
        }
        private void pageCtrSyncRes_OnGoToPageChanged(int curPage)
        {
            this.StartSearchSyncPaper(curPage);
        }

        /// <summary>
        /// The list is cleared before the request leaves. Unlike the synchronized search, no
        /// pending flag is checked here.
        /// </summary>
        private void StartSearchMyPaper(int index)
        {
            this.ptMyPaper.ClearResult();
            // 试卷查询
            getResHandler = new GetResMyInvoke(this.resSynBLL.GetPaperMyByInfo);

            // Page numbers are 1-based, and every new keyword, button or Enter search starts at
            // page 1.
            // The reply is handled on the UI thread, which owns the pager and the list.
            getResHandler.BeginInvoke(this.tbxMyResSearch.Text.Trim(), this.m_zylmMy, this.m_sjnfMy, GlobalPaper.StudySectioinId, GlobalPaper.GradeId, GlobalPaper.SubjectId, m_zjml, index.ToString(), GlobalPaper.MyResPageSize.ToString(), new AsyncCallback(ar => this.BeginInvoke(new AsyncCallback(AsyncCallbackGetResMyInfo), ar)), getResHandler);
        }

        /// <summary>
        /// Runs on the UI thread through the wrapper in StartSearchMyPaper. In the reply,
        /// content[0] carries curpage and totalcount for the pager, and content[1] carries the
        /// records. Results are shown only when content has at least two entries and content[1] has
        /// a record. Otherwise, or on any exception, the pager is reset to page 0 with no records
        /// and the user is told.
        /// </summary>
        public void AsyncCallbackGetResMyInfo(IAsyncResult asyncResult)
        {
            try
            {
                // The call's own delegate travels as its state; the field may hold a newer search.
                NORNELOR.Entity.JsResResultMy jsRes = ((GetResMyInvoke)asyncResult.AsyncState).EndInvoke(asyncResult);
                if (jsRes != null && jsRes.content != null && jsRes.content.Count > 1 && jsRes.content[1].records.Count > 0)
                {
                    this.pageCtrMyRes.PageSize = GlobalPaper.MyResPageSize;
                    this.pageCtrMyRes.PageIndex = jsRes.content[0].curpage;
                    this.pageCtrMyRes.DrawControl(jsRes.content[0].totalcount);
                    ptMyPaper.AddResultMyChild(jsRes);
                }
                else
                {
                    this.pageCtrMyRes.PageIndex = 0;
                    this.pageCtrMyRes.RecordCount = 0;
                    MessageBox.Show("未搜索到匹配的试卷", "我的试卷搜索", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (System.Exception ex)
            {
                Logger.SysWriteLog("搜索我的试卷有错误，错误原因：" + ex.Message);
                this.pageCtrMyRes.PageIndex = 0;
                this.pageCtrMyRes.RecordCount = 0;
                WDMessageBox.ShowError("搜索我的试卷有错误，错误原因：" + ex.Message);
            }
        }

        #endregion

        #region 同步试卷
        private void btnTBSearch_Click(object sender, EventArgs e)
        {
            StartSearchSyncPaper(1);
        }
        /// <summary>
        /// Stores the category for the next synchronized search; 全部 or no selection falls back to
        /// GlobalPaper.BasicFrontPaperId.
        /// </summary>
        private void cbxTBType_SelectedIndexChanged(object sender, EventArgs e)
        {
            NORNELOR.Entity.ComBoxItem cbxItem = this.cbxTBType.SelectedItem as NORNELOR.Entity.ComBoxItem;

            if (cbxItem != null && cbxItem.ID != string.Empty && cbxItem.ID != "0")
            {
                this.m_synccatid = cbxItem.ID;
            }
            else
            {
                this.m_synccatid = GlobalPaper.BasicFrontPaperId;
            }
        }

        /// <summary>
        /// 同步试卷年份
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxYearTB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the year for the next synchronized search; 全部 or no selection clears it.
            ComBoxItem cbxItem = this.cbxYearTB.SelectedItem as ComBoxItem;
            if (cbxItem != null && cbxItem.ID != string.Empty && cbxItem.ID != "0")
            {
                this.m_syncsjnf = cbxItem.ID;
            }
            else
            {
                this.m_syncsjnf = string.Empty;
            }
        }

        private void tbxSyncResSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.StartSearchSyncPaper(1);
            }
        }

        /// <summary>
        /// Called from the button, Enter, both pagers and the directory tree; index is the 1-based
        /// page to fetch.
        /// </summary>
        private void StartSearchSyncPaper(int index)
        {
            // Only one synchronized search may be pending at a time: a request made while one is
            // running is dropped, not queued. The flag is cleared only in
            // AsyncCallbackGetResSyncInfo, whatever the reply.
            if (_isStartSearch)
                return;
            _isStartSearch = true;
            //清空查询结果
            this.ptSynPaper.ClearResult();
            //同步资源查询
            getSyncResHandler = new GetResSyncInvoke(this.resSynBLL.GetPaperSyncByInfo);

            // Pages of ResSearchPageSize, the size the pager is drawn with; the reply is handled on
            // the UI thread.
            getSyncResHandler.BeginInvoke(this.tbxSyncResSearch.Text.Trim(), this.m_synccatid, this.m_syncsjnf, m_zjml, this.m_syncsort, this.m_syncifdesc, index.ToString(), GlobalPaper.ResSearchPageSize.ToString(), new AsyncCallback(ar => this.BeginInvoke(new AsyncCallback(AsyncCallbackGetResSyncInfo), ar)), getSyncResHandler);
        }

        /// <summary>
        /// Runs on the UI thread. A reply whose Success is false ends the search silently, leaving
        /// the list cleared and the pager as it was. A null reply, or one with no records in
        /// content[0], redraws the pager for zero rows and shows a message. Otherwise content[0]
        /// supplies curpage, totalrow and the records.
        /// </summary>
        public void AsyncCallbackGetResSyncInfo(IAsyncResult asyncResult)
        {
            try
            {
                // Reads the field rather than AsyncState; because only one synchronized search can
                // be pending, the field still holds the delegate that started this call.
                NORNELOR.Entity.JsResResultSync jsRes = getSyncResHandler.EndInvoke(asyncResult);
                if (jsRes != null && !jsRes.Success)
                {
                    this._isStartSearch = false;
                    return;
                }
                if (jsRes != null && jsRes.content != null && jsRes.content.Count > 0 && jsRes.content[0].records.Count > 0)
                {
                    this.pageCtrSyncRes.PageSize = GlobalPaper.ResSearchPageSize;
                    this.pageCtrSyncRes.PageIndex = jsRes.content[0].curpage;
                    this.pageCtrSyncRes.DrawControl(jsRes.content[0].totalrow);
                    ptSynPaper.AddResultSyncChild(jsRes);
                }
                else
                {
                    this.pageCtrSyncRes.PageSize = GlobalPaper.ResSearchPageSize;
                    this.pageCtrSyncRes.PageIndex = 0;
                    this.pageCtrSyncRes.DrawControl(0);
                    MessageBox.Show("未搜索到匹配的试卷！", "试卷搜索", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                this._isStartSearch = false;
            }
            catch (System.Exception ex)
            {
                Logger.SysWriteLog("搜索同步试卷有错误，错误原因：" + ex.Message);
                this.pageCtrSyncRes.PageIndex = 0;
                this.pageCtrSyncRes.DrawControl(0);
                WDMessageBox.ShowError("搜索同步试卷有错误，错误原因：" + ex.Message);
            }
            finally
            {
                this._isStartSearch = false;
            }
        }

        /// <summary>
        /// PageIndex already holds the requested page; the request is dropped if a synchronized
        /// search is still pending.
        /// </summary>
        private void pageCtrSyncRes_OnPageChanged(object sender, EventArgs e)
        {
            StartSearchSyncPaper(this.pageCtrSyncRes.PageIndex);
        }
        #endregion

        /// <summary>
        /// 将文件插入到文档
        /// </summary>
        /// <param name="path"></param>
        private void InsertFileToDocument(string path)
        {
            // Runs on the UI thread, either straight from a list double-click or posted by the
            // download completion handler; on failure, OfficeEditor.Error supplies the text shown.
            if (!_officeEditor.Insert(path, _mediaProperty))
            {
                WDMessageBox.ShowError(_officeEditor.Error);
            }
        }
    }
}
