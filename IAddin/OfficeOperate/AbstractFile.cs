/*
 * Base class for the per-format insert handlers. A subclass constructor sets AllExtendNames and
 * calls GetApplyExtends. OfficeEditor then matches a lowercased extension against
 * ApplyExtendNames, stores it in FileType and calls Insert. The host comes from OfficeCache, with
 * Word checked before PowerPoint. insertToWord and insertToPpt are the shared insert paths, and
 * insertToWord calls setOtherProperty last, once the control is back in run mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Word;
using NORNELOR.Utils;
using Microsoft.Office.Interop.PowerPoint;
using System.Windows.Forms;
using NORNELOR.Utils.Common;
using Microsoft.Office.Core;

namespace IAddin.OfficeOperate
{
    /// <summary>
    /// 类型抽象类
    /// </summary>
    public abstract class AbstractFile
    {
        #region properties

        /// <summary>
        /// OfficeEditor sets this to the lowercased extension just before Insert, and subclasses
        /// read it; OfficeFlash, for example, passes it on as the file type.
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// Filled by a handler that returns false from Insert; OfficeEditor copies it into its own
        /// Error.
        /// </summary>
        public string Error
        {
            get { return _error; }
            set { _error = value; }
        }
        private string _error;

        /// <summary>
        /// 所有的扩展名，不包含"."，每个扩展名之间通过"|"进行分割
        /// </summary>
        protected string AllExtendNames
        {
            get { return _allExtendNames; }
            set { _allExtendNames = value; }
        }
        private string _allExtendNames;

        /// <summary>
        /// 文件扩展名列表，每个扩展名为一个Item
        /// </summary>
        public List<string> ApplyExtendNames
        {
            get { return _applyExtendNames; }
            set { _applyExtendNames = value; }
        }
        private List<string> _applyExtendNames;
        #endregion
        /// <summary>
        /// Returns false with Error set to refuse a file. OfficeEditor always hands in a non-null
        /// property.
        /// </summary>
        public abstract bool Insert(string fileName, MediaProperty property);

        /// <summary>
        /// Word wins when both hosts are cached. With neither, the result is none and the shown
        /// handlers insert nothing.
        /// </summary>
        protected APPType getAppDiscribe()
        {
            if (OfficeCache.WordApplication!=null)
            {
                return APPType.word;
            }
            if (OfficeCache.PPTApplication != null)
            {
                return APPType.ppt;
            }
            return APPType.none;
        }

        [DllImport("Ole32.dll")]
        public static extern long ProgIDFromCLSID([In]ref Guid clsid, [MarshalAs(UnmanagedType.LPWStr)]out string lplpszProgID);

        /// <summary>
        /// 将所有扩展名转换为列表
        /// </summary>
        protected void GetApplyExtends()
        {
            // Must run after AllExtendNames is set, because Split on a null string throws. Entries
            // are not trimmed: "asf|wmd" gives "asf" and "wmd", but "asf| wmd" gives " wmd", which
            // no extension matches.
            ApplyExtendNames = AllExtendNames.Split('|').ToList();
        }
        /// <summary>
        ///消除原来加入的 PowerPoint OLE控件代理
        /// </summary>
        protected bool clear_msoShapeNotPrimitive()
        {
            // Shows a message and returns false when the presentation has no slides and nothing is
            // selected, or when any step throws; insertToPpt then stops without inserting.
            try
            {
                if (OfficeCache.PPTApplication.ActivePresentation.Windows[1].Selection.Type.ToString().Equals("ppSelectionNone") && OfficeCache.PPTApplication.ActivePresentation.Slides.Count <= 0)
                {
                    WDMessageBox.ShowInformation("请首先建立一个POWERPOINT幻灯片！");
                    return false;
                }
            }
            catch (Exception ex)
            {
                WDMessageBox.ShowError(ex.Message);
                return false;
            }
            try
            {

                Microsoft.Office.Interop.PowerPoint.Shapes shps = OfficeCache.PPTApplication.ActivePresentation.Windows[1].Selection.SlideRange.Shapes;
                // Deletes leading ActiveX controls (msoShapeNotPrimitive of type
                // msoOLEControlObject), so the user's pictures, tables and embedded objects stay.
                // After each Delete the next shape moves to index 1.
                while (shps.Count > 0)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape shp = shps[1];
                    if (shp.AutoShapeType == Microsoft.Office.Core.MsoAutoShapeType.msoShapeNotPrimitive && shp.Type == Microsoft.Office.Core.MsoShapeType.msoOLEControlObject)
                    {
                        shp.Delete();
                    }
                    else
                    { break; }

                }
                return true;
            }
            catch (Exception ex)
            {
                WDMessageBox.ShowError(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 将固定长宽值赋与插件
        /// </summary>
        /// <param name="ole">插入后的插件对象</param>
        protected void setSize(object ole, MediaProperty property)
        {
            //设置播放条的大小
            Type type = ole.GetType();
            // Writes property's size into the control's own Width and Height by name, so property
            // must not be null.
            object[] param = new object[] { property.Width };

            type.InvokeMember("Width", System.Reflection.BindingFlags.SetProperty,
                   null, ole, param);
            param = new object[] { property.Height };
            type.InvokeMember("Height", System.Reflection.BindingFlags.SetProperty,
                  null, ole, param);
        }

        /// <summary>
        /// 插入内容到word
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="property"></param>
        protected void insertToWord(string progid,string fileName, MediaProperty property)
        {
            // Order matters here. The control is added and sized in design mode, then selected,
            // and only after the second toggle does setOtherProperty set the source. property is
            // read without a null check.
            System.Object TypeName = progid;
            System.Object oRange = OfficeCache.WordApplication.Selection.Range;
            Document doc = OfficeCache.WordApplication.ActiveDocument;
            Microsoft.Office.Interop.Word.InlineShape inl1 = OfficeCache.WordApplication.Selection.InlineShapes.AddOLEControl(ref TypeName, ref oRange);
            doc.ToggleFormsDesign();
            inl1.Width = property.Width;
            inl1.Height = property.Height;
            object obj = inl1.OLEFormat.Object;
            setSize(obj, property);
            inl1.Select();
            //转换到运行模式下，相应的插件就会播放相应的SourceURL文件
            doc.ToggleFormsDesign();

            setOtherProperty(obj, fileName);
        }

        /// <summary>
        /// 插入内容到ppt
        /// </summary>
        /// <param name="path"></param>
        /// <param name="property"></param>
        protected void insertToPpt(string path,MediaProperty property)
        {
            // A false result has already shown a message, so the insert just stops and the caller
            // sees a normal return.
            if (!clear_msoShapeNotPrimitive())
            {
                return;
            }
            Microsoft.Office.Interop.PowerPoint.Presentation pre = OfficeCache.PPTApplication.ActivePresentation;
            float width,height;
            // A null property or a 0 in either dimension uses the whole slide. For example, Width
            // 600 with Height 0 gives the full slide width and height.
            if (property == null || property.Width.Equals(0) || property.Height.Equals(0))
            {
                width = pre.PageSetup.SlideWidth;
                height = pre.PageSetup.SlideHeight;
            }
            else
            {
                width = property.Width;
                height = property.Height;
            }
            // In AddMediaObject2, the first flag is LinkToFile and the second is SaveWithDocument,
            // so the file is embedded rather than linked.
            // Placed at the slide's top-left corner (0, 0) on the selected slide.
            pre.Windows[1].Selection.SlideRange.Shapes.AddMediaObject2(path, MsoTriState.msoFalse,
            MsoTriState.msoTrue, 0, 0,width,height);
        }
        /// <summary>
        /// 在视频文件加入到相应容器后，特殊的设置，比如设置视频文件对应的文件地址
        /// </summary>
        /// <param name="ole"></param>
        virtual protected void setOtherProperty(object ole, string filename)
        {

        }

        /// <summary>
        /// 执行插入的同时的回调
        /// </summary>
        /// <param name="container"></param>
        virtual protected void ExecuteInsertCallback(Form container = null)
        {
        }
    }
}
