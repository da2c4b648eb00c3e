/*
 * Provides a side pane that finds resources and inserts them into the open document. It has three
 * tabs: a textbook version tree, a synchronised resource search and a personal resource search.
 * The constructor hosts two WPF result lists, wires the control events and starts threads that
 * post BLL calls to fill the combo boxes on the UI thread. Filter combo boxes and tree
 * double-clicks only store values in fields such as m_zjml, m_synccatid and m_syncsort, and the
 * searches read those fields when they run. Each search calls the BLL through a delegate's
 * BeginInvoke and hands the reply back to the UI thread to fill the pager and list, and
 * double-clicking a result downloads it if needed and inserts it through OfficeEditor.
 */
using System;
using System.Windows.Forms;
using NORNELOR.Utils;
using NORNELOR.Utils.Config;
using NORNELOR.Utils.Common;
using NORNELOR.Tools;
using IAddin.OfficeOperate;
using NORNELOR.Entity;
using NORNELOR.WordImport.Source;
using NORNELOR.WordImport.DAL;
using DocxParse.common;
using System.Threading;


namespace CloudResource.UCControls
{
    /// <summary>
    /// 新资源同步
    /// </summary>
    public partial class UCResSyn : IAddin.CustomPaneUserControl
    {
        /// <summary>
        /// Bound to this control in the constructor and used by InsertFileToDocument; its Error
        /// text is what the user sees when an insert fails.
        /// </summary>
        private OfficeEditor _officeEditor;
        /// <summary>
        /// Sent with every insert, so each inserted file gets the fixed 300 by 200 size set in the
        /// constructor.
        /// </summary>
        private MediaProperty _mediaProperty;
        /// <summary>
        /// Holds the delegate of the latest personal search. The callback does not read this field;
        /// it takes the delegate from the call's AsyncState.
        /// </summary>
        private GetResMyInvoke getResHandler;
        /// <summary>
        /// AsyncCallbackGetResSyncInfo ends the call through this field. That works because
        /// _isStartSearch keeps at most one sync search pending, so the field still holds the
        /// delegate that started it.
        /// </summary>
        private GetResSyncInvoke getSyncResHandler;

        /// <summary>
        /// WPF result lists shown inside the two ElementHost controls. Both raise the same
        /// double-click handler, so a result from either tab is downloaded and inserted the same
        /// way.
        /// </summary>
        CloudResource.WPFControls.PaperTemplate ptSynchronRes = new CloudResource.WPFControls.PaperTemplate();
        CloudResource.WPFControls.PaperTemplate ptMyRes = new CloudResource.WPFControls.PaperTemplate();

        /// <summary>
        /// Every data call goes through this one instance. Tree and combo fills run on the UI
        /// thread through Control.BeginInvoke, and the two searches run on a pool thread through
        /// delegate BeginInvoke.
        /// </summary>
        RestResSynBLL resSynBLL = new RestResSynBLL();
        #region 我的资源参数
        /// <summary>
        /// 资源类型
        /// </summary>
        string m_zylmMy = string.Empty;
        /// <summary>
        /// 媒体类型
        /// </summary>
        string m_mtlxMy = string.Empty;
        #endregion
        #region 同步资源参数
        /// <summary>
        /// 资源范围
        /// </summary>
        string m_synccatid = GlobalPaper.BasicFrontBackUpResourceId;
        /// <summary>
        /// 媒体类型
        /// </summary>
        string m_syncmediatype = string.Empty;
        /// <summary>
        /// 排序方式
        /// </summary>
        string m_syncsort = "creatertime";
        /// <summary>
        /// 是否降序 1=是,0=否
        /// </summary>
        string m_syncifdesc = "1";
        /// <summary>
        /// 章节目录ID
        /// </summary>
        string m_zjml = "";
        #endregion
        /// <summary>
        /// 资源库初始化
        /// </summary>
        public UCResSyn()
        {
            // The search replies and the finished downloads are passed to the UI thread with
            // BeginInvoke; this setting only turns off the WinForms cross-thread check.
            Control.CheckForIllegalCrossThreadCalls = false;
            // This must run first, because every following line uses the controls it creates.
            InitializeComponent();

            this.AddTitleUnderline();
            // Subscribes to designer controls and to the two WPF lists, so it needs
            // InitializeComponent and the field initialisers to have run already.
            EventLoad();
            this.Load += new EventHandler(UCResSyn_Load);
            ehSynchronRes.Child = ptSynchronRes;
            ehMyRes.Child = ptMyRes;
            tvwDirectory.ShowLines = true;
            tvwDirectory.ShowPlusMinus = true;
            tvwDirectory.ImageList = tvwImage;
            // The lists display the observable collections declared in the designer part, so the
            // results they show are the contents of those collections.
            ptSynchronRes.CustomResultList = m_CustomResResultList;
            ptMyRes.CustomResultList = m_CustomResMyResultList;
            // Each of these threads only posts a call back through the control's BeginInvoke. The
            // BLL method itself runs on the UI thread when the message loop reaches it, so the
            // combo boxes are filled there. BeginInvoke needs the window handle, so it is made
            // first.
            IntPtr handle = this.Handle;
            // The four threads are not ordered among themselves. The posted fills run in the order
            // the threads reach BeginInvoke, which can differ from one start to the next.
            Thread issuerThread = new Thread(InitVesionLoad);
            issuerThread.Start();
            Thread mesiaLoadThread = new Thread(InitMediaTypeLoad);
            mesiaLoadThread.Start();
            Thread basicLoadThread = new Thread(InitBasicTypeLoad);
            basicLoadThread.Start();
            Thread FrontBasicLoadThread = new Thread(InitFrontBasicTypeLoad);
            FrontBasicLoadThread.Start();
            // Both objects are made once here and reused by every insert for the life of the
            // control.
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
        #region ResLoad 页面加载
        /// <summary>
        /// Only subscribes handlers; no search starts until the user acts. Each pager has two
        /// events, a page step and a typed jump, and both lead to the same search method.
        /// </summary>
        private void EventLoad()
        {
            ptSynchronRes.ListItemMouseDoubleClickEvent += new WPFControls.PaperTemplate.dListItemMouseDoubleClick(ptSynchronRes_ListItemMouseDoubleClickEvent);
            ptMyRes.ListItemMouseDoubleClickEvent += new WPFControls.PaperTemplate.dListItemMouseDoubleClick(ptSynchronRes_ListItemMouseDoubleClickEvent);
            cbxVersion.SelectedIndexChanged += new EventHandler(cbxVersion_SelectedIndexChanged);
            tvwDirectory.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(tvwDirectory_NodeMouseDoubleClick);
            tbxSyncResSearch.KeyDown += new KeyEventHandler(tbxSyncResSearch_KeyDown);
            cbxPX.SelectedIndexChanged += new EventHandler(cbxPX_SelectedIndexChanged);
            cbxMediaTypeTB.SelectedIndexChanged += new EventHandler(cbxMediaTypeTB_SelectedIndexChanged);
            cbxTBType.SelectedIndexChanged += new EventHandler(cbxTBType_SelectedIndexChanged);
            btnTBSearch.Click += new EventHandler(btnTBSearch_Click);
            tbxMyResSearch.KeyDown += new KeyEventHandler(tbxWDResSearch_KeyDown);
            cbxMediaTypeWD.SelectedIndexChanged += new EventHandler(cbxMediaTypeWD_SelectedIndexChanged);
            cbxWDType.SelectedIndexChanged += new EventHandler(cbxWDType_SelectedIndexChanged);
            btnMySearch.Click += new EventHandler(btnMySearch_Click);
            pageCtrMyRes.OnPageChanged += new EventHandler(pageCtrMyRes_OnPageChanged);
            pageCtrMyRes.OnGoToPageChanged += new NORNELOR.Controls.WinControls.PagerCtrl.delegateGoToPage(pageCtrMyRes_OnGoToPageChanged);
            pageCtrSyncRes.OnPageChanged += new EventHandler(pageCtrSyncRes_OnPageChanged);
            pageCtrSyncRes.OnGoToPageChanged += new NORNELOR.Controls.WinControls.PagerCtrl.delegateGoToPage(pageCtrSyncRes_OnGoToPageChanged);
        }

        /// <summary>
        /// Maps the shown sort label to the key sent to the server; for example, 收藏量 stores sccs
        /// and an unknown label falls back to creatertime. It only stores the key, and the next
        /// search uses it. m_syncifdesc is not changed anywhere shown, so the order stays
        /// descending.
        /// </summary>
        void cbxPX_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbxPX.SelectedItem.ToString())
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
        void UCResSyn_Load(object sender, EventArgs e)
        {
        }

        #region InitLoad 初始化加载

        /// <summary>
        /// 给版本下拉选框赋值
        /// </summary>
        private void InitVesionLoad()
        {
            // Fills cbxVersion for the current study section and subject, with an empty grade. Its
            // SelectedIndexChanged handler then loads the tree.
            BeginInvoke(new GetIssuerChild_Invoke(resSynBLL.GetIssuerChild), GlobalPaper.StudySectioinId, string.Empty, GlobalPaper.SubjectId, cbxVersion);
        }
        /// <summary>
        /// 给媒体类型列表赋值
        /// </summary>
        private void InitMediaTypeLoad()
        {
            BeginInvoke(new GetMediaType_Invoke(resSynBLL.GetMediaTypeChild), cbxMediaTypeTB, cbxMediaTypeWD);
        }
        /// <summary>
        /// Fills the personal-resources category box from GlobalPaper.BasicResId. That box sets
        /// m_zylmMy.
        /// </summary>
        private void InitBasicTypeLoad()
        {
           
            BeginInvoke(new GetResoureType_Invoke(resSynBLL.GetBacicResoureIDChild), GlobalPaper.BasicResId, cbxWDType);
        }

        /// <summary>
        /// Fills the sync category box from GlobalPaper.BasicFrontResId. That box sets m_synccatid.
        /// </summary>
        private void InitFrontBasicTypeLoad()
        {
            BeginInvoke(new GetResoureType_Invoke(resSynBLL.GetBacicResoureIDFrontChild), GlobalPaper.BasicFrontResId, cbxTBType);
        }

        #endregion
        /// <summary>
        /// Every path ends with a sync search for page 1 on tab 1. A level 1 or 2 node with image 1
        /// and a Directory tag sets m_zjml and searches at once. Otherwise a childless level 0 or 1
        /// node posts a load of its children and sets m_zjml to its version or directory id; any
        /// other node searches with the m_zjml already stored.
        /// </summary>
        void tvwDirectory_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;
            //判断如果是资源，则开始点击资源进行搜索
            if (node.Level==2 || node.Level==1 )
            {
                // Image 1 is keyed content.png in tvwImage. Only nodes with that image take this
                // shortcut.
                if (node.ImageIndex == 1)
                {
                    NORNELOR.Entity.Directory directoryInfo = e.Node.Tag as NORNELOR.Entity.Directory;
                    if (directoryInfo != null)
                    {
                        this.tabConMain.SelectedIndex = 1;
                        this.m_zjml = directoryInfo.id;
                        StartSearchSyncRecource(1);
                        return;
                    }
                }
                
            }
            if (node.Level == 0 || node.Level == 1)
            {
                // Children are loaded only once. A level 0 or 1 node that already has children
                // leaves m_zjml unchanged on later double-clicks.
                if (node.Nodes.Count == 0)//目录加载
                {
                    if (node.Level == 0)
                    {
                        NORNELOR.Entity.Version dicVersionInfo = node.Tag as NORNELOR.Entity.Version;
                        // The load is posted, so the search below starts before the children
                        // appear; it relies only on m_zjml, which is set right away.
                        BeginInvoke(new AddNodeChild_Invoke(resSynBLL.GetDirectoryChild), dicVersionInfo.id, node);
                        this.m_zjml = dicVersionInfo.id;
                    }
                    else
                    {
                        NORNELOR.Entity.Directory directoryInfo = node.Tag as NORNELOR.Entity.Directory;
                        BeginInvoke(new AddNodeChild_Invoke(resSynBLL.GetDirectoryChild), directoryInfo.id, node);
                        this.m_zjml = directoryInfo.id;
                    }
                }
            }
            //窗口切换为资源
            this.tabConMain.SelectedIndex = 1;
            StartSearchSyncRecource(1);
        }

        /// <summary>
        /// The target folder is created if it is missing. A file already at DownPath is inserted at
        /// once. Otherwise a download thread starts, or an empty DownUrl shows an error and stops.
        /// </summary>
        void ptSynchronRes_ListItemMouseDoubleClickEvent(CustomResResult resResultSelect)
        {
            if (resResultSelect != null)
            {
                if (!DirFile.IsExistDirectory(resResultSelect.FileDirectoryPath))
                {
                    DirFile.CreateDirectory(resResultSelect.FileDirectoryPath);
                }
                if (!DirFile.IsExistFile(resResultSelect.DownPath) )
                {
                    if (!string.IsNullOrEmpty(resResultSelect.DownUrl))
                    {
                        // The insert happens later, in downFileHelper_DownloadCompleteEvent, and
                        // not here.
                        Thread downThread = new Thread(new ParameterizedThreadStart(DownLoadFile));
                        downThread.Start(resResultSelect);
                    }
                    else
                    {
                        WDMessageBox.ShowError("对不起，资源下载地址有错误！");
                        return;
                    }
                }
                else
                {
                    InsertFileToDocument(resResultSelect.DownPath);
                }
            }
        }
        /// <summary>
        /// Runs on its own thread with the selected result as its argument. It sets StartDown and
        /// zeroes DownValue first, so the list item shows a fresh progress bar before any bytes
        /// arrive.
        /// </summary>
        private void DownLoadFile(object objResult)
        {

            CustomResResult resResult = objResult as CustomResResult;
            resResult.StartDown = true;
            resResult.DownValue = 0;
            DownLoadFileHelper downFileHelper = new DownLoadFileHelper(resResult);
            downFileHelper.DownLoadValueChangeEvent += new DownLoadFileHelper.dDownLoadValueChange(downFileHelper_DownLoadValueChangeEvent);
            downFileHelper.DownloadCompleteEvent += new DownLoadFileHelper.dDownLoadComplete(downFileHelper_DownloadCompleteEvent);
            resResult.DownFullUrl = resResult.DownUrl.IndexOf("http") == 0 ? resResult.DownUrl : String.Format("http://{0}/{1}", OpenApiConfig.ResourceCenterDownloadServerName, resResult.DownUrl);
            downFileHelper.DownloadFile(resResult.DownFullUrl, resResult.DownPath);
           
           
        }

        void downFileHelper_DownloadCompleteEvent(string filename, CustomResResult resResult)
        {
            // Progress is reset and the download flag cleared before inserting, so the list item
            // stops showing a download in progress. The event comes on the download thread; the
            // insert and its messages belong to the UI thread.
            resResult.DownValue = 0;
            resResult.StartDown = false;
            BeginInvoke(new Action<string>(InsertFileToDocument), filename);
        }

        /// <summary>
        /// Turns the byte counts into a percentage on the download thread; for example, 512 of 2048
        /// bytes gives DownValue 25.
        /// </summary>
        void downFileHelper_DownLoadValueChangeEvent(CustomResResult resResult, long currentSize, long totalSize)
        {
            double currentSizeDouble = Convert.ToDouble(currentSize);
            double totalSizeDouble = Convert.ToDouble(totalSize);
            resResult.DownValue = (currentSizeDouble / totalSizeDouble) * 100;
        }

        /// <summary>
        /// An item whose ID is empty or 0 is skipped and leaves the tree as it was. Any other
        /// version reloads tvwDirectory through GetJCXXChild, posted to the UI thread.
        /// </summary>
        private void cbxVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComBoxItem selectItem = cbxVersion.SelectedItem as ComBoxItem;
            if (selectItem != null && selectItem.ID!=string.Empty && selectItem.ID!="0")
            {
                BeginInvoke(new GetResoureChild_Invoke(resSynBLL.GetJCXXChild), selectItem.ID, tvwDirectory);
            }
        }


        #endregion

        #region MyResLoad 我的资源页面事件加载
        /// <summary>
        /// A missing selection, an empty ID or ID 0 stores an empty string, and any other item
        /// stores its ID. The value is read at the next personal search.
        /// </summary>
        private void cbxMediaTypeWD_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComBoxItem selectItem = cbxMediaTypeWD.SelectedItem as ComBoxItem;
            if (selectItem != null && selectItem.ID != string.Empty && selectItem.ID!="0")
            {
                this.m_mtlxMy = selectItem.ID;
                return;
            }
            this.m_mtlxMy = string.Empty;
        }

        /// <summary>
        /// Same rule as the media type box, but this one sets the category m_zylmMy.
        /// </summary>
        private void cbxWDType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComBoxItem selectItem = cbxWDType.SelectedItem as ComBoxItem;
            if (selectItem != null && selectItem.ID != string.Empty && selectItem.ID != "0")
            {
                this.m_zylmMy = selectItem.ID;
                return;
            }
            this.m_zylmMy = string.Empty;
        }
        /// <summary>
        /// Enter starts a new personal search from page 1.
        /// </summary>
        private void tbxWDResSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)//搜索
            {
                StartSearchMyRecource(1);
            }
        }
        private void btnMySearch_Click(object sender, EventArgs e)
        {
            StartSearchMyRecource(1);
        }
        /// <summary>
        /// A page step reads the pager's own PageIndex, while a typed jump passes the page number
        /// it received.
        /// </summary>
        private void pageCtrMyRes_OnPageChanged(object sender, EventArgs e)
        {
            StartSearchMyRecource(pageCtrMyRes.PageIndex);
        }
        private void pageCtrMyRes_OnGoToPageChanged(int curPage)
        {
            StartSearchMyRecource(curPage);
        }
        /// <summary>
        /// A typed jump on the sync pager searches that page. The pending-search check in
        /// StartSearchSyncRecource still applies.
        /// </summary>
        private void pageCtrSyncRes_OnGoToPageChanged(int curPage)
        {
            StartSearchSyncRecource(curPage);
        }
        
        /// <summary>
        /// 开始搜索我的资源
        /// </summary>
        private void StartSearchMyRecource(int index)
        {
            // The list is cleared before the request is sent. Unlike the sync search, no pending
            // flag is checked here.
            ptMyRes.ClearResult();
            // The callback calls EndInvoke on the delegate passed as the call's state, so a newer
            // search in this field does not disturb it. The reply is handled on the UI thread.
            getResHandler = new GetResMyInvoke(resSynBLL.GetResMyByInfo);//开始异步调用
            // Sends the trimmed keyword, the two tab filters, the global study section, grade and
            // subject, the chapter m_zjml, the page number and the page size. The final argument
            // becomes AsyncState.
            getResHandler.BeginInvoke(
                tbxMyResSearch.Text.Trim(),
                m_zylmMy,
                m_mtlxMy,
                GlobalPaper.StudySectioinId,
                GlobalPaper.GradeId,
                GlobalPaper.SubjectId,
                m_zjml,
                index.ToString(), 
                GlobalPaper.MyResPageSize.ToString(), 
                new AsyncCallback(ar => BeginInvoke(new AsyncCallback(AsyncCallbackGetResMyInfo), ar)), 
                getResHandler);
        }
        /// <summary>
        /// 完成我的资源搜索
        /// </summary>
        /// <param name="asyncResult"></param>
        public void AsyncCallbackGetResMyInfo(IAsyncResult asyncResult)
        {
            try
            {
                // The reply needs at least two content entries. Entry 0 carries curpage and
                // totalcount for the pager, and entry 1 must have records to count as found.
                JsResResultMy jsResResultMy = ((GetResMyInvoke)asyncResult.AsyncState).EndInvoke(asyncResult);
                if (jsResResultMy != null && jsResResultMy.content!=null && jsResResultMy.content.Count>1 && jsResResultMy.content[1].records.Count > 0)
                {
                    
                    pageCtrMyRes.PageSize = GlobalPaper.MyResPageSize;
                    pageCtrMyRes.PageIndex = jsResResultMy.content[0].curpage;
                    this.pageCtrMyRes.DrawControl(jsResResultMy.content[0].totalcount);
                    ptMyRes.AddResultMyChild(jsResResultMy);
                }
                else
                {
                    // With no match, the pager is set to page 0 and a record count of 0, and the
                    // user is told.
                    pageCtrMyRes.PageIndex = 0;
                    this.pageCtrMyRes.RecordCount = 0;
                    MessageBox.Show("未搜索到匹配的资源", "我的资源搜索", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // A failure is logged, the pager is reset as for no results, and the user is told.
                Logger.SysWriteLog("搜索我的资源有错误，错误原因：" + ex.Message);
                pageCtrMyRes.PageIndex = 0;
                this.pageCtrMyRes.RecordCount = 0;
                WDMessageBox.ShowError("搜索我的资源有错误，错误原因：" + ex.Message);
            }
           
        }

        #endregion

        #region 同步资源的页面事件
        /// <summary>
        /// 搜索按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTBSearch_Click(object sender, EventArgs e)
        {
            StartSearchSyncRecource(1);
        }
        private void cbxTBType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComBoxItem selectItem = cbxTBType.SelectedItem as ComBoxItem;
            if (selectItem != null && selectItem.ID != string.Empty && selectItem.ID!="0")
            {
                this.m_synccatid = selectItem.ID;
                return;
            }
            this.m_synccatid = GlobalPaper.BasicFrontBackUpResourceId;
        }
        /// <summary>
        /// 媒体类型改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxMediaTypeTB_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComBoxItem selectItem = cbxMediaTypeTB.SelectedItem as ComBoxItem;
            if (selectItem != null && selectItem.ID != string.Empty && selectItem.ID!="0")
            {
                this.m_syncmediatype = selectItem.ID;
                return;
            }
            this.m_syncmediatype = string.Empty;
        }

        private void tbxSyncResSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)//搜索
            {
                StartSearchSyncRecource(1);
            }
        }
        private bool _isStartSearch = false;
        /// <summary>
        /// 开始搜索同步资源
        /// </summary>
        private void StartSearchSyncRecource(int index)
        {
            // While a sync search is pending, further requests, including page changes, are
            // dropped rather than queued. The flag is cleared on every path of
            // AsyncCallbackGetResSyncInfo, a failed request included.
            if (_isStartSearch) return;//搜索完成之后才进行操作
            // Set before clearing and sending, so a page change that the clearing might raise is
            // dropped instead of starting a second search.
            _isStartSearch = true;
            ptSynchronRes.ClearResult();


            getSyncResHandler = new GetResSyncInvoke(resSynBLL.GetResSyncByInfo);//开始异步调用

            // The sync search also sends GlobalPaper.MyResPageSize as the page size, so both
            // tabs page the same way.
            getSyncResHandler.BeginInvoke(
                tbxSyncResSearch.Text.Trim(),
                m_synccatid,
                m_syncmediatype,
                this.m_zjml, 
                m_syncsort,
                m_syncifdesc,
                index.ToString(), 
                GlobalPaper.MyResPageSize.ToString(), 
                new AsyncCallback(ar => BeginInvoke(new AsyncCallback(AsyncCallbackGetResSyncInfo), ar)), 
                getSyncResHandler);
        }
        /// <summary>
        /// 完成同步资源搜索
        /// </summary>
        /// <param name="asyncResult"></param>
        public void AsyncCallbackGetResSyncInfo(IAsyncResult asyncResult)
        {
            try
            {
                // A reply with Success false returns without any message, leaving the list cleared
                // at the start of the search.
                JsResResultSync resResultListTBSC = getSyncResHandler.EndInvoke(asyncResult);
                if (resResultListTBSC != null && !resResultListTBSC.Success)
                {
                    _isStartSearch = false;
                    return;
                }
                // Unlike the personal reply, entry 0 holds both the paging values (curpage,
                // totalrow) and the records.
                if (resResultListTBSC != null && resResultListTBSC.content != null && resResultListTBSC.content.Count > 0 && resResultListTBSC.content[0].records.Count > 0)
                {
                    pageCtrSyncRes.PageSize = GlobalPaper.MyResPageSize;
                    pageCtrSyncRes.PageIndex = resResultListTBSC.content[0].curpage;
                    this.pageCtrSyncRes.DrawControl(resResultListTBSC.content[0].totalrow);
                    ptSynchronRes.AddResultSyncChild(resResultListTBSC);
                }
                else
                {
                    // No match redraws the pager with 0 records on page 0 before the message, so
                    // paging from the earlier result does not stay on screen.
                    pageCtrSyncRes.PageSize = GlobalPaper.MyResPageSize;
                    pageCtrSyncRes.PageIndex = 0;
                    this.pageCtrSyncRes.DrawControl(0);
                    MessageBox.Show("未搜索到匹配的资源！", "资源搜索", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                _isStartSearch = false;
            }
            catch (Exception ex)
            {
                // A failed request lands here, and the pager is reset as for an empty result.
                Logger.SysWriteLog("搜索同步资源有错误，错误原因：" + ex.Message);
                pageCtrSyncRes.PageIndex = 0;
                this.pageCtrSyncRes.DrawControl(0);
                WDMessageBox.ShowError("搜索同步资源有错误，错误原因：" + ex.Message);
            }
            finally
            {
                _isStartSearch = false;
            }
        }
        /// <summary>
        /// 同步分页事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pageCtrSyncRes_OnPageChanged(object sender, EventArgs e)
        {
            // Uses the page index the pager already moved to.
            StartSearchSyncRecource(pageCtrSyncRes.PageIndex);
        }
        #endregion



        #region OfficeControl操作
        /// <summary>
        /// 将文档插入至文档
        /// </summary>
        /// <param name="path"></param>
        private void InsertFileToDocument(string path)
        {
            // Returns silently on success. On failure the editor's Error text is shown.
            if (!_officeEditor.Insert(path, _mediaProperty))
            {
                WDMessageBox.ShowError(_officeEditor.Error);
                return;
            } 
        }

        #endregion


        }

}
