/*
 * One entry of a resource list bound to a view. Plain auto-properties hold ids, names, URLs and
 * local paths. Thumbnail, selection, download start and progress raise PropertyChanged on every
 * set, even when the value is unchanged.
 */
using System.ComponentModel;

namespace NORNELOR.WordImport.Source
{
    /// <summary>
    /// 资源列表中的一项：资源信息、缩略图和下载状态
    /// </summary>
    public class CustomResResult : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private object _thumbnailImage;
        private bool _isSelected;
        private bool _startDown;
        private double _downValue;

        public string ResId { get; set; }
        public string ResFormat { get; set; }
        public string ResName { get; set; }
        public string ThumbnailUrl { get; set; }
        public string ThumbnailFullUrl { get; set; }
        public string ThumbnailPath { get; set; }
        public string DownUrl { get; set; }
        public string DownFullUrl { get; set; }
        public string DownPath { get; set; }
        public string FileDirectoryPath { get; set; }

        /// <summary>
        /// 缩略图（界面所用的图片对象）
        /// </summary>
        public object ThumbnailImage
        {
            get { return _thumbnailImage; }
            // Typed object, so the view can assign whatever image type it uses; this class only
            // stores it.
            set { _thumbnailImage = value; onPropertyChanged("ThumbnailImage"); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; onPropertyChanged("IsSelected"); }
        }

        /// <summary>
        /// 是否开始下载
        /// </summary>
        public bool StartDown
        {
            get { return _startDown; }
            set { _startDown = value; onPropertyChanged("StartDown"); }
        }

        /// <summary>
        /// 下载进度（百分比）
        /// </summary>
        public double DownValue
        {
            get { return _downValue; }
            // No range check: any value, including one outside 0–100, is stored and announced as
            // given.
            set { _downValue = value; onPropertyChanged("DownValue"); }
        }

        private void onPropertyChanged(string name)
        {
            // Copying the delegate to a local keeps a handler removed on another thread between
            // the null check and the call from causing a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                // The name must match the property name exactly, or bindings to that property do
                // not refresh.
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
