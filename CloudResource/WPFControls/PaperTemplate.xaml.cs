/*
 * Shows resource results as a grid of thumbnails in a list box and keeps each result's files in
 * its own cache folder. Results arrive through the Add methods, which turn JSON records into
 * CustomResResult items on the UI thread, add them to the bound CustomResultList, and call
 * CreateFileCache to set local paths and load or fetch the thumbnail. A missing thumbnail is
 * downloaded on a new thread per item, and the completion handler loads the image back on the
 * dispatcher. Items with no thumbnail URL get an image picked by file format instead.
 * Double-clicking an item raises ListItemMouseDoubleClickEvent, and the layout combo and the wrap
 * panel size set the number of columns.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using NORNELOR.WordImport.Source;
using IAddin;
using NORNELOR.Utils;
using NORNELOR.Entity;
using NORNELOR.Tools;
using NORNELOR.Utils.Common;
using System.IO;
using NORNELOR.Utils.Config;
using System.Threading;
using System.Windows.Media.Imaging;
using System.Drawing;
using NORNELOR.Utils.DataOperate;

namespace CloudResource.WPFControls
{
    /// <summary>
    /// PaperTemplate.xaml 的交互逻辑
    /// </summary>
    public partial class PaperTemplate : UserControl
    {
        /// <summary>
        /// Signature of the double-click notification; the argument is the list box's selected item
        /// and can be null.
        /// </summary>
        public delegate void dListItemMouseDoubleClick(CustomResResult resResultSelect);

        public event dListItemMouseDoubleClick ListItemMouseDoubleClickEvent;

        /// <summary>
        /// Backing list for the bound results; the Add and Clear methods do nothing while it is
        /// null, so CustomResultList must be set before results arrive.
        /// </summary>
        public ObservableCollection<CustomResResult> m_customResultList;

        public ObservableCollection<CustomResResult> CustomResultList
        {
            get { return m_customResultList; }
            set 
            { 
                m_customResultList = value;
                // Binding once here lets later Add calls show up in lsbImageList through the
                // collection's change notifications, without rebinding.
                lsbImageList.ItemsSource = m_customResultList;
            }
        }


        /// <summary>
        /// Column count of the grid; recomputed from the panel width on resize and replaced by the
        /// layout combo's Tag value.
        /// </summary>
        private int m_eachPageRank = 2;

        /// <summary>
        /// Fixed cell size that WrapPanel_SizeChanged applies to every item; the width also divides
        /// the panel width into columns.
        /// </summary>
        private int imageWidth = 108; // 图片宽度
        private int imageHeight = 125;// 高

        WrapPanel m_wrapPanel;

        bool m_isWrapPanelLoaded = false;

        public PaperTemplate()
        {
            InitializeComponent();

            Loaded += new RoutedEventHandler(PaperTemplate_Loaded);
            
        }

        public void ClearResult()
        {
            if (m_customResultList != null)
            {
                m_customResultList.Clear();
            }
        }

        public void AddResultMyChild(JsResResultMy resMyResult)
        {
            if (m_customResultList != null)
            {
                // Queued at Background priority, so the records are added on the UI thread after
                // this call returns, and the bound collection and its BitmapImage objects are
                // changed on the dispatcher's thread.
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(() =>
                {
                    CustomResResult customResult;
                    // Only the second content entry is read, so content needs at least two
                    // entries; zygs maps to ResFormat, zymc to ResName, tb to the thumbnail URL
                    // and zylj to the download URL.
                    foreach (recordMy child in resMyResult.content[1].records)
                    {
                        customResult = new CustomResResult();
                        customResult.ResId = child.id;
                        customResult.ResFormat = child.zygs;
                        customResult.ResName = child.zymc;
                        customResult.ThumbnailUrl = child.tb;
                        customResult.DownUrl = child.zylj;
                        m_customResultList.Add(customResult);
                        // Runs after Add, so the item is already listed while its paths are set
                        // and its thumbnail is loaded or fetched.
                        CreateFileCache(customResult);
                    }
                }));
            }
        }

        public void AddResultSyncChild(JsResResultSync resSyncResult)
        {
            if (m_customResultList != null)
            {
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(() =>
                {
                    CustomResResult customResult;
                    // Only the first content entry is read, and this record type maps zygsmc,
                    // zysltdz and zyxzdz instead of the fields used by AddResultMyChild.
                    foreach (recordSync child in resSyncResult.content[0].records)
                    {
                        customResult = new CustomResResult();
                        customResult.ResId = child.id;
                        customResult.ResFormat = child.zygsmc;
                        customResult.ResName = child.zymc;
                        customResult.ThumbnailUrl = child.zysltdz;
                        customResult.DownUrl = child.zyxzdz;
                        m_customResultList.Add(customResult);
                        CreateFileCache(customResult);
                    }
                }));
            }
        }

        /// <summary>
        /// Adds items whose files are already local; each thumbnail is loaded from ThumbnailPath.
        /// </summary>
        public void AddResultPaperChild(System.Collections.Generic.List<CustomResResult> items)
        {
            if (m_customResultList != null)
            {
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(() =>
                {
                    // These items skip CreateFileCache, so ThumbnailPath must already be set; an
                    // unreadable path leaves ThumbnailImage null and the item is still added.
                    foreach (CustomResResult customResult in items)
                    {
                        customResult.ThumbnailImage = getImage(customResult.ThumbnailPath);
                        m_customResultList.Add(customResult);
                    }
                }));
            }
        }

        private string getFileNameFrom(string url)
        {
            // Takes the text after the last slash or backslash: "res\a/b.png" gives "b.png"; with
            // no slash LastIndexOf is -1 and the whole string comes back. Replace keeps the
            // length, so the index fits the original string too.
            return url.Substring(url.Replace("\\","/").LastIndexOf("/") + 1);
        }

        

        public void CreateFileCache(CustomResResult customResult)
        {
            // Each resource gets a folder named by its ResId under the paper resource cache, and
            // the folder is made sure to exist before any file is written into it.
            string cachePath = TempFileManager.GetPath(GroupType.Resource, Module.Paper);
            customResult.FileDirectoryPath = Path.Combine(cachePath, customResult.ResId);

            DirectoryEx.Check(customResult.FileDirectoryPath);

            // A null or empty thumbnail URL falls back to default.png in the resource folder;
            // otherwise the URL's file name is kept.
            if (customResult.ThumbnailUrl != null)
            {
                customResult.ThumbnailPath = Path.Combine(customResult.FileDirectoryPath,
                    string.IsNullOrEmpty(customResult.ThumbnailUrl) ? 
                        "default.png" : getFileNameFrom(customResult.ThumbnailUrl));
            }
            else
            {
                customResult.ThumbnailPath = Path.Combine(customResult.FileDirectoryPath, "default.png");
            }

            // DownPath stays unset when there is no download URL.
            if (customResult.DownUrl != null)
            {
                customResult.DownPath = Path.Combine(customResult.FileDirectoryPath, getFileNameFrom(customResult.DownUrl));
            }

            // An existing thumbnail file is loaded straight away, so an item already cached needs
            // no download.
            if (!DirFile.IsExistFile(customResult.ThumbnailPath))
            {
                if (!string.IsNullOrEmpty(customResult.ThumbnailUrl))
                {
                    // One new thread per missing thumbnail; the image appears later through
                    // downHelper_DownloadCompleteEvent, not in this call.
                    Thread downThread = new Thread(new ParameterizedThreadStart(DownSltThreadMethod));
                    downThread.Start(customResult);
                }
                else
                {
                    Logger.SysWriteLog("缩略图为空，开始复制本地图片");
                    Bitmap bitmap = null;
                    if(!string.IsNullOrEmpty(customResult.DownUrl))
                    {
                        // Picks an image by format: ResFormat when given, else the text after the
                        // last dot of DownUrl, so "files/a.docx" gives "docx"; with no dot the
                        // whole URL is passed.
                        bitmap = ImageFormat.GetFormatImage
                            (!string.IsNullOrEmpty(customResult.ResFormat) ?
                            customResult.ResFormat : customResult.DownUrl.Substring(customResult.DownUrl.LastIndexOf(".") + 1));
                    }
                    else
                    {
                        bitmap = ImageFormat.GetFormatImage(string.Empty);
                    }

                    if (bitmap != null)
                    {
                        // Saving the generated image as the thumbnail file lets the next call for
                        // this ResId take the load-existing branch.
                        bitmap.Save(customResult.ThumbnailPath);
                        customResult.ThumbnailImage = getImage(customResult.ThumbnailPath);
                    }
                    else
                    {
                        Logger.SysWriteLog("缩略图为空，无法加载！" + customResult.ResId);
                    }
                }
            }
            else
            {
                customResult.ThumbnailImage = getImage(customResult.ThumbnailPath);
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the URI or file can't be read, after logging the
        /// path and error; callers store that null in ThumbnailImage.
        /// </summary>
        private BitmapImage getImage(string thumbnailPath)
        {
            BitmapImage bitmapImage = null;
            try
            {
                bitmapImage = new BitmapImage(new Uri(thumbnailPath));
            }
            catch (Exception e)
            {
                Logger.ErrorWriteLog(string.Format("加载本地缩略图：{0}\r\n{1}", thumbnailPath,e));
            }
            return bitmapImage;
        }

        /// <summary>
        /// Runs on its own thread; every exception is logged and swallowed, so a failed download
        /// only leaves the item without a thumbnail.
        /// </summary>
        private void DownSltThreadMethod(object objectResult)
        {
            CustomResResult resResult = objectResult as CustomResResult;
            DownLoadFileHelper downHelper = new DownLoadFileHelper(resResult);
            downHelper.DownLoadValueChangeEvent += new DownLoadFileHelper.dDownLoadValueChange(downHelper_DownLoadValueChangeEvent);
            downHelper.DownloadCompleteEvent += new DownLoadFileHelper.dDownLoadComplete(downHelper_DownloadCompleteEvent);
            try
            {
                if(!string.IsNullOrEmpty(resResult.ThumbnailUrl))
                {
                    // 如果没有http开头，则添加资源服务器地址
                    resResult.ThumbnailFullUrl = (resResult.ThumbnailUrl.ToLower().IndexOf("http").Equals(0)) 
                        ? resResult.ThumbnailUrl : string.Format("http://{0}/{1}", OpenApiConfig.ResourceCenterDownloadServerName, resResult.ThumbnailUrl);
                }
                downHelper.DownloadFile(resResult.ThumbnailFullUrl, resResult.ThumbnailPath);
                
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog("【下载资源缩略图失败】，失败原因：" + ex.Message);
            }
        }

        private void downHelper_DownloadCompleteEvent(string filename, CustomResResult resResult)
        {
            // Raised from the download thread, so the image is built through the dispatcher;
            // ThumbnailImage is replaced once the file is on disk.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate()
            {
                try
                {
                    resResult.ThumbnailImage = new BitmapImage(new Uri(resResult.ThumbnailPath));

                }
                catch (Exception ex)
                {
                    Logger.ErrorWriteLog(string.Format("加载本地缩略图：{0}\r\n{1}", resResult.ThumbnailPath, ex));
                }
            }));
        }

        private void downHelper_DownLoadValueChangeEvent(CustomResResult resResult, long currentSize, long totalSize)
        {
        }

        private void PaperTemplate_Loaded(object sender, RoutedEventArgs e)
        {
           
        }

       
        private void ListBoxItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            //双击资源后使用

            CustomResResult resResultSelect = 
                lsbImageList.SelectedItem as CustomResResult;
            // The event is raised even when nothing is selected, passing null; a selected item is
            // flagged IsSelected first so subscribers see it marked.
            if (resResultSelect != null)
            {
                resResultSelect.IsSelected = true;
            }

            if (ListItemMouseDoubleClickEvent != null)
            {
                ListItemMouseDoubleClickEvent(resResultSelect);
            }
        }

        private void WrapPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // The flag keeps the combo handler from being attached twice if Loaded fires again;
            // m_wrapPanel keeps the first panel seen, and cboLayout_SelectionChanged depends on
            // it, which is why the handler is attached only here.
            if (!m_isWrapPanelLoaded)
            {
                m_isWrapPanelLoaded = true;
                m_wrapPanel = sender as WrapPanel;
                cboLayout.SelectionChanged += new SelectionChangedEventHandler(cboLayout_SelectionChanged);
            }
        }

        private void WrapPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            WrapPanel panel = sender as WrapPanel;
            panel.ItemWidth = imageWidth;
            panel.ItemHeight = imageHeight;
            // The width is cast first, then integer division: a 540-pixel panel gives 540 / 108 =
            // 5 columns.
            m_eachPageRank = (int)panel.ActualWidth / imageWidth;
        }

        private void cboLayout_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = cboLayout.SelectedItem as ComboBoxItem;
            // The selected item's Tag holds the column count; if it doesn't parse, the out
            // parameter sets m_eachPageRank to 0 and the item width is left as it was.
            if (int.TryParse(item.Tag.ToString(), out m_eachPageRank))
            {
                // Splits the panel width evenly: 540 pixels with Tag "3" gives 180-pixel items,
                // until the next resize sets ItemWidth back to 108.
                m_wrapPanel.ItemWidth = (int)m_wrapPanel.ActualWidth / m_eachPageRank;
            }
        }
    }
}
