/*
 * Routes a file path to the handler for its extension and runs that handler's insert into Word or
 * PowerPoint. Insert parses the extension and picks the first handler in FileTypes that lists it.
 * For video and flash handlers it may show FrmSetSize first. It runs the handler on the Parent
 * control's UI thread when needed and reports failure through Error instead of throwing.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using NORNELOR.Utils;
using System;
using System.Linq;

namespace IAddin.OfficeOperate
{
    public class OfficeEditor
    {
        const string NotApplyDiscribe = "不支持当前文件的插入或打开操作！";

        /// <summary>
        /// 插入媒体文件的时候，是否弹出大小设置,默认为true
        /// </summary>
        public bool PopSizeForm
        {
            get { return _popSizeForm; }
            set { _popSizeForm = value; }
        }
        private bool _popSizeForm = true;
        /// <summary>
        /// Shared by every instance and filled by the first constructor that runs; canPopSizeForm
        /// matches handler types exactly against it.
        /// </summary>
        static List<Type> _canSetSizeTypes;

        public string Error
        {
            get { return _error; }
            set { _error = value; }
        }

        private string _error;

        public System.Windows.Forms.Control Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
        private System.Windows.Forms.Control _parent;


        /// <summary>
        /// 可运用的文件类型
        /// </summary>
        public IList<AbstractFile> FileTypes
        {
            get { return _officeFileTypes; }
            set { _officeFileTypes = value; }
        }
        private IList<AbstractFile> _officeFileTypes;
        

        private FrmSetSize _frmSetSize;
        public OfficeEditor(System.Windows.Forms.Control container=null)
        {
            if (container!=null)
            {
                this.Parent = container;
            }
            // FileTypes is still null here, so each instance builds its own handlers. Order
            // decides ties in getFileType: "wmz" is listed by both OfficePicture and OfficeVideo,
            // and OfficePicture comes first, so .wmz files go in as pictures.
            if (FileTypes == null)
            {
                FileTypes = new List<AbstractFile>();
                FileTypes.Add(new OfficePicture());
                FileTypes.Add(new OfficeFlash());
                FileTypes.Add(new OfficeAudio());
                FileTypes.Add(new OfficeVideo());
                FileTypes.Add(new OfficeFile());
            }
            if (_canSetSizeTypes == null)
            {
                _canSetSizeTypes = new List<Type>();
                _canSetSizeTypes.Add(typeof(OfficeVideo));
                _canSetSizeTypes.Add(typeof(OfficeFlash));
            }
        }

        

        /// <summary>
        /// 插入文件
        /// </summary>
        /// <param name="filename"></param>
        public bool Insert(string filename,MediaProperty property=null)
        {
            try
            {
                int lastIndex = filename.LastIndexOf(".");

                if (lastIndex == -1)
                {
                    Error = NotApplyDiscribe;
                    return false;
                }
                // Takes the text after the last dot, so "clip.final.MP4" gives "MP4", which
                // getFileType lowercases to "mp4". A dot in a folder name with none in the file
                // name yields text that matches no handler.
                string exName = filename.Substring(lastIndex + 1, filename.Length - lastIndex - 1);

                AbstractFile filetype = getFileType(exName);

                if (filetype == null)
                {
                    Error = NotApplyDiscribe;
                    return false;
                }
                if (property == null)
                {
                    property = new MediaProperty { Width = 600, Height = 360 };
                }
                // The form is built once, from the property of the first insert, and later calls
                // reuse it.
                if (PopSizeForm && _frmSetSize == null)
                {
                    _frmSetSize = new FrmSetSize(property);
                }
                bool inserted = true;
                if (PopSizeForm && canPopSizeForm(filetype.GetType()))
                {                    
                    // Any result other than Yes inserts nothing, and the method still returns
                    // true.
                    DialogResult dlg = _frmSetSize.ShowDialog();
                    if (dlg == DialogResult.Yes)
                    {
                        invoke(() => { inserted = filetype.Insert(filename, _frmSetSize.Property); });
                    }
                }
                else
                {
                    invoke(() => { inserted = filetype.Insert(filename, property); });
                }
                // A handler that refuses the file passes back false and its own Error text.
                if (!inserted)
                {
                    Error = filetype.Error;
                }
                return inserted;
            }
            catch (Exception ex)
            {
                Logger.ErrorWriteLog(string.Format("向word或PPt中插入媒体时出错，媒体路径{1}，日志如下：{0}",ex,filename));
                // A message mentioning compatibility mode is replaced with advice to save the
                // document as pptx; other messages pass through.
                Error = ex.Message.Contains("兼容模式") ? "当前打开的文档方式为兼容模式，若想插入该类媒体，请先将本文档进行另存为pptx格式文档！" : ex.Message;
                return false;
            }

        }

        /// <summary>
        /// 可以弹出插入大小的窗体
        /// </summary>
        /// <param name="mediaType"></param>
        /// <returns></returns>
        private bool canPopSizeForm(Type mediaType)
        {   
            return _canSetSizeTypes.IndexOf(mediaType) != -1;
        }

        /// <summary>
        /// 跨进程处理
        /// </summary>
        /// <param name="action"></param>
        void invoke(Action action)
        {
            // Control.Invoke blocks until the action has run on the UI thread, so inserted is set
            // before Insert reads it.
            if (Parent != null && Parent.InvokeRequired)
            {
                Parent.Invoke(action);
                return;
            }
            action();
        }

        /// <summary>
        /// 获取文件扩展名所对应的文件类型对象
        /// </summary>
        /// <param name="extendName"></param>
        /// <returns></returns>
        AbstractFile getFileType(string extendName)
        {
            foreach (var item in FileTypes)
            {
                // The match is exact after lowercasing. The matched handler's FileType is
                // overwritten, so it holds the extension of the latest file routed to it.
                string exName=extendName.ToLower();
                
                if (item.ApplyExtendNames.IndexOf(exName) > -1)
                {
                    item.FileType = exName;
                    return item;
                }
            }
            return null;
        }
    }
}
