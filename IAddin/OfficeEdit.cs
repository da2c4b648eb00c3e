/*
 * Places ActiveX controls into the active Word document or PowerPoint slide and configures them by
 * setting properties by name through late binding. Each insert turns a CLSID string into a ProgID
 * with Ole32's ProgIDFromCLSID. When no ProgID comes back, it shows a message and returns. Word
 * inserts add an inline control at the selection and size it between two forms-design toggles,
 * then set the source once run mode is back. PowerPoint inserts first strip leading control shapes
 * from the selected slide, then add an OLE object and set its size, source and extra parameters.
 * The class also carries CLSID constants, extension filter strings and an AxHost subclass for
 * picture conversion.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using NORNELOR.Utils;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.Word;
using System.Reflection;
using NORNELOR.Tools;
using NORNELOR.Utils.Common;

namespace IAddin
{
    /// <summary>
    /// Holds no instance state. The ExName_ strings are mutable public static fields listing
    /// "*.ext" patterns separated by semicolons with uneven spacing, so anything that splits them
    /// has to trim each entry.
    /// </summary>
    public class OfficeEdit
    {
        #region 插件ID

        #region clsid_Real
        /// <summary>
        /// 流媒体插件(ID+url)
        /// </summary>
        public const string clsid_Real = "CFCDAA03-8BE4-11CF-B84B-0020AFBBCCFA";
        #endregion

        #region clsid_Flash
        /// <summary>
        /// flash插件
        /// </summary>
        public const string clsid_Flash = "D27CDB6E-AE6D-11cf-96B8-444553540000";

        #endregion

        #region clsid_Media
        /// <summary>
        /// windows media插件（无wpl列表格式）
        /// </summary>
        public const string clsid_Media = "6BF52A52-394A-11D3-B153-00C04F79FAA6";

        #endregion
        #endregion

        #region 媒体插件格式

        /// <summary>
        /// 音频格式
        /// </summary>
        public static string ExName_Audio = "*.asf;  *.wmd; *.mp2;  *.wma; *.wav; *.wax; *.cda; *.mp3; *.mid; *.midi ";

        /// <summary>
        /// 视频格式
        /// </summary>
        public static string ExName_Video = "*.asx;  *.wpl; *.wm; *.wmx; *.wmz; *.wmv; *.wvx; *.avi; *.mpeg; *.mpg; *.m1v;  *.mpv2; *.mp2v;  *.mpa; *.dvr-ms;  *.rmi; *.aif; *.aifc; *.aiff; *.au; *.snd; *.mp4";

        /// <summary>
        /// 图片格式
        /// </summary>
        public static string ExName_Picture = "*.emf; *.wmf; *.jpg; *.jpeg; *.jfif; *.jpe; *.png; *.bmp; *.dib; *.rle; *.bmz; *.gif; *.gfa; *.emz; *.wmz; *.pcz; *.tif; *.tiff; *.cdr; *.cgm; *.eps; *.pct; *.pict; *.wpg";

        /// <summary>
        /// real流媒体格式
        /// </summary>
        public static string ExName_Real = "*.rnx; *.rmp; *.rms; *.ram; *.rmm; *.rsml; *.rmj; *.rjt; *.rmx; *.rmvb; *.rmra; *.rp; *.rv; *.rt; *.mov; *.qt; *.rm; *.ra; *.acc; *.m4a; *.m4p; *.mp2; *.mp1; *.mpga; *.acp; *.divx";

        /// <summary>
        /// flas格式
        /// </summary>
        public static string ExName_Flash = "*.swf";

        /// <summary>
        /// media格式
        /// </summary>
        public static string ExName_Media = "*.asf; *.asx; *.wpl; *.wm; *.wmx; *.wmd; *.wmz; *.wmv; *.wvx; *.avi; *.mpeg; *.mpg; *.mpe; *.m1v; *.mp2; *.mpv2; *.mp2v; *.mpa; *.dvr-ms; *.wma; *.wax; *.cda; *.wav; *.mp3; *.mid; *.midi; *.rmi; *.aif; *.aifc; *.aiff; *.au; *.snd; *.mp4";

        /// <summary>
        /// office文档
        /// </summary>
        public static string ExName_exe = "*.doc;*.docx;*.ppt;*.pptx;*.exe;*.xlsx;*.xls;*.exe";
        #endregion


        #region Declare function
        /// <summary>
        /// Fills lplpszProgID with the ProgID registered for the CLSID. The callers here ignore the
        /// return value and judge success only by whether that string comes back null or empty.
        /// </summary>
        [DllImport("Ole32.dll")]
        static extern long ProgIDFromCLSID([In]ref Guid clsid, [MarshalAs(UnmanagedType.LPWStr)]out string lplpszProgID);
        #endregion


        /// <summary>
        /// Subclasses AxHost only to reach its protected static picture-conversion helpers. The
        /// static methods below never build an instance, so the CLSID given to the base constructor
        /// plays no part in them.
        /// </summary>
        public class ImageConverter2 : AxHost
        {
            public ImageConverter2()
                : base("59EE46BA-677D-4d20-BF10-8D8067CB8B33")
            {
            }

            public static stdole.StdPicture ImageToStdPicture(Image image)
            {
                return (stdole.StdPicture)GetIPictureFromPicture(image);
            }

            public static stdole.IPictureDisp ImageToIpicture(Image image)
            {
                return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
            }

            public static Image IPictureToImage(stdole.StdPicture picture)
            {
                return GetPictureFromIPicture(picture);
            }
        }

        /// <summary>
        /// 在Word中直接插入媒体文件
        /// </summary>
        /// <param name="application">所使用的Word应用程序</param>
        /// <param name="clsid">插件ID</param>
        /// <param name="ParamName">参数名字</param>
        /// <param name="SourceURL">区分类型-区分播放组件的标签属性（FileName、 url）</param>
        /// <param name="paramList">插件参数(包括插入的大小）</param>
        public static void addMediaObject(Microsoft.Office.Interop.Word.Application application, string clsid, string ParamName, string SourceURL, string paramList, bool swftype, string strtype, float top = 0.00f, float left = 0.00f)
        {

            // Only clsid and SourceURL shape the result here. The control keeps its own default
            // size, capped at 720 by 540 points, and SourceURL is written to URL only for
            // clsid_Media. A missing plugin ends the call after a message, and the void return
            // gives the caller no sign of it.
            try
            {

                string m_strProgID;
                // A clsid that is not a valid GUID string throws FormatException here, and the
                // catch below passes it on to the caller.
                Guid guid = new Guid(clsid);
                Type.GetTypeFromCLSID(guid, true);
                ProgIDFromCLSID(ref guid, out m_strProgID);

                if (m_strProgID == null || m_strProgID == "")
                {
                    WDMessageBox.ShowInformation("未找到支持该文件类型的插件！");
                    return;
                }

                object TypeName = m_strProgID;



                //在word中使用Activex主要使用到的对象是InlineShapes
                System.Object oRange = application.Selection.Range;


                // The control is created inline at the current selection's range, and inl1 is the
                // only handle used to size and configure it below.
                InlineShape inl1 = application.Selection.InlineShapes.AddOLEControl(ref TypeName, ref oRange);


                Document doc = application.ActiveDocument;

                //转换到设计模式下操作
                doc.ToggleFormsDesign();

                // The caps apply in points to the shape while the document is in design mode. A
                // control that arrives 800 wide becomes 720, while one that is 300 wide stays 300.
                // Height is capped at 540 the same way.
                if (inl1.Width > 720) { inl1.Width = 720; }
                if (inl1.Height > 540) { inl1.Height = 540; }

                // OLEFormat.Object is the control's own automation object. Each InvokeMember with
                // SetProperty below sets a property on it by name, and a name the control lacks
                // makes the call fail.
                object obj = inl1.OLEFormat.Object;

                object[] param = new object[1] { inl1.Width };

                obj.GetType().InvokeMember("Width", BindingFlags.SetProperty,
                        null, obj, param);

                param = new object[1] { inl1.Height };
                obj.GetType().InvokeMember("Height", BindingFlags.SetProperty,
                       null, obj, param);

                //转换到运行模式下，相应的插件就会播放相应的SourceURL文件
                doc.ToggleFormsDesign();


                param = new object[1];

                param[0] = SourceURL;

                // Exact, case-sensitive string match. OfficeVideo passes a string identical to
                // clsid_Media and so gets its URL set. A lower-case clsid or any other CLSID
                // leaves the control without a source.
                switch (clsid)
                {
                    case OfficeEdit.clsid_Media: 
                        //在word中可以直接增加ActiveX的属性插入一个实例               
                        obj.GetType().InvokeMember("URL", BindingFlags.SetProperty,
                           null, obj, param);
                        break;
                }

            }
            catch
            {
                // Rethrows with the original stack, so COM, format and reflection errors reach the
                // caller unchanged.
                throw;
            }

          
        }

        /// <summary>
        /// 在Word中直接插入flash媒体文件
        /// </summary>
        /// <param name="application">所使用的Word应用程序</param>
        /// <param name="clsid">插件ID</param>
        /// <param name="ParamName">参数名字</param>
        /// <param name="SourceURL">区分类型-区分播放组件的标签属性（FileName、 url）</param>
        /// <param name="paramList">插件参数(包括插入的大小）</param>
        /// <param name="swftype">格式是否为swf</param>
        /// <param name="strtype">文件类型</param>
        /// <param name="left">左边距</param>
        /// <param name="top">上边距</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        public static void addObject(Microsoft.Office.Interop.Word.Application application, string clsid, string ParamName, string SourceURL, string paramList, int width, int height, bool swftype = false, string strtype = "swf", float top = 0.00f, float left = 0.00f)
        {

            // Unlike addMediaObject, this applies the caller's width and height and writes
            // SourceURL to the property named by ParamName. It then applies the name:value pairs
            // in paramList and adds fixed settings for clsid_Flash. A missing plugin shows a
            // message and returns without inserting.
            try
            {

                string m_strProgID;
                Guid guid = new Guid(clsid);

                Type.GetTypeFromCLSID(guid, true);
                ProgIDFromCLSID(ref guid, out m_strProgID);

                if (m_strProgID == null || m_strProgID == "")
                {
                    WDMessageBox.ShowInformation("未找到支持该文件类型的插件！");
                    return;
                }

                object TypeName = m_strProgID;

                System.Object oRange = application.Selection.Range;

                InlineShape inl1 = application.Selection.InlineShapes.AddOLEControl(ref TypeName, ref oRange);

                Document doc = application.ActiveDocument;
                //转换到设计模式下操作
                doc.ToggleFormsDesign();
                // The shape is resized only when both values are nonzero. For example, width 600
                // with height 0 keeps the control's default shape size.
                if (width != 0 && height != 0)
                {
                    inl1.Width = width;
                    inl1.Height = height;
                }

                // Case-sensitive match on strtype. The tag is stored as the shape's
                // AlternativeText.
                if (strtype.Equals("dws"))
                {
                    inl1.AlternativeText = "dws";
                }

                object obj = inl1.OLEFormat.Object;

                // The control's own Width and Height get the raw arguments, including 0, without
                // the nonzero check used for the shape.
                object[] param = new object[1] { width };
                obj.GetType().InvokeMember("Width", BindingFlags.SetProperty,
                       null, obj, param);

                param = new object[1];
                param[0] = height;
                obj.GetType().InvokeMember("Height", BindingFlags.SetProperty,
                    null, obj, param);


                inl1.Select();
                //转换到运行模式下，相应的插件就会播放相应的SourceURL文件
                doc.ToggleFormsDesign();
                param = new object[1];

                param[0] = SourceURL;
                // The property name comes from the caller: OfficeFlash passes "Movie" and
                // OfficeFile passes "src".
                obj.GetType().InvokeMember(ParamName, BindingFlags.SetProperty,
                   null, obj, param);



                foreach (string strParam in paramList.Split(';'))
                {
                    string[] param2 = strParam.Split(':');
                    if (param2.Length == 2)
                    {
                        param = new object[1];

                        param[0] = param2[1];

                        obj.GetType().InvokeMember(param2[0], BindingFlags.SetProperty,
                           null, obj, param);
                    }
                }

                switch (clsid)
                {
                    // These settings come after the source and paramList, so they override any of
                    // the same names given in paramList. Word scales with "ExactFit" and ScaleMode
                    // 2, while the PowerPoint overload uses "ShowAll" and 0.
                    case clsid_Flash:
                        param = new object[1] { true };
                        obj.GetType().InvokeMember("EmbedMovie", BindingFlags.SetProperty,
                           null, obj, param);
                        // OfficeFlash passes swftype as true when the file's extension is swf.
                        if (swftype)
                        {
                            param = new object[1] { "Direct" };
                            obj.GetType().InvokeMember("WMode", BindingFlags.SetProperty,
                               null, obj, param);
                        }
                        param = new object[1] { "ExactFit" };
                        obj.GetType().InvokeMember("Scale", BindingFlags.SetProperty,
                           null, obj, param);
                        param = new object[1] { 2 };
                        obj.GetType().InvokeMember("ScaleMode", BindingFlags.SetProperty,
                           null, obj, param);
                        break;
                }

            }
            catch (Exception ex)
            {
                throw;
            }

        }



        /// <summary>
        /// 在powerpoint中使用直接插入flash媒体文件
        /// </summary>
        /// <param name="application">所使用的powerpoint应用程序</param>
        /// <param name="clsid">插件ID</param>
        /// <param name="ParamName">参数名字</param>
        /// <param name="SourceURL">区分类型-区分播放组件的标签属性（FileName、 url）</param>
        /// <param name="paramList">插件参数(包括插入的大小）</param>
        /// <param name="swftype">格式是否为swf</param>
        /// <param name="strtype">文件类型</param>
        /// <param name="left">左边距</param>
        /// <param name="top">上边距</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        public static void addObject(Microsoft.Office.Interop.PowerPoint.Application application, string clsid, string ParamName, string SourceURL, string paramList, int width, int height, bool swftype = false, string strtype = "swf", float top = 0.00f, float left = 0.00f)
        {

            // PowerPoint needs no design-mode switch, because the control is added, sized and
            // configured directly on the selected slide. Unlike the Word overload, width and
            // height go only to the shape, not to the control's own properties.
            try
            {

                string m_strProgID;
                Guid guid = new Guid(clsid);

                Type.GetTypeFromCLSID(guid, true);
                ProgIDFromCLSID(ref guid, out m_strProgID);

                if (m_strProgID == null || m_strProgID == "")
                {
                    MessageBox.Show("未找到支持该文件类型的插件！");
                    return;
                }

                // Removes ActiveX controls at the front of the selected slide's shapes before
                // adding the new one. It returns nothing, so this insert goes ahead even after it
                // has shown a message.
                clear_msoShapeNotPrimitive(application);
                // Left and top set the position. Width and height of -1 are the API's defaults, so
                // the object starts at its own size. The ProgID is the class name, with no file
                // name, no icon display and no link. Windows[1] is the first window, since the
                // collection is one-based.
                Microsoft.Office.Interop.PowerPoint.Shape shp = application.ActivePresentation.Windows[1].Selection.SlideRange.Shapes.AddOLEObject(left, top, -1, -1, m_strProgID, "", Microsoft.Office.Core.MsoTriState.msoFalse, "", 0, "", Microsoft.Office.Core.MsoTriState.msoFalse);


                if (strtype.Equals("dws"))
                {
                    shp.AlternativeText = "dws";//设置se标记
                }
                // As in Word, a resize needs both values nonzero. Here the size is set before any
                // control property.
                if (width != 0 && height != 0)
                {
                    shp.Width = width;
                    shp.Height = height;
                }

                object obj = shp.OLEFormat.Object;
                object[] param1 = new object[1];
                param1[0] = SourceURL;
                obj.GetType().InvokeMember(ParamName, BindingFlags.SetProperty,
                   null, obj, param1);



                foreach (string strParam in paramList.Split(';'))
                {
                    string[] param2 = strParam.Split(':');
                    if (param2.Length == 2)
                    {
                        object[] param = new object[1];

                        param[0] = param2[1];

                        obj.GetType().InvokeMember(param2[0], BindingFlags.SetProperty,
                           null, obj, param);
                    }
                }

                switch (clsid)
                {
                    case clsid_Flash:
                        //在powerpoint中可以直接设置属性
                        param1 = new object[1] { true };
                        obj.GetType().InvokeMember("EmbedMovie", BindingFlags.SetProperty,
                           null, obj, param1);
                        if (swftype)
                        {
                            param1 = new object[1] { "Direct" };
                            obj.GetType().InvokeMember("WMode", BindingFlags.SetProperty,
                               null, obj, param1);
                        }
                        param1 = new object[1] { "ShowAll" };
                        obj.GetType().InvokeMember("Scale", BindingFlags.SetProperty,
                           null, obj, param1);
                        param1 = new object[1] { 0 };
                        obj.GetType().InvokeMember("ScaleMode", BindingFlags.SetProperty,
                           null, obj, param1);
                        break;
                }

            }
            catch (Exception ex)
            {
                throw;
            }

        }

        /// <summary>
        ///消除原来加入的 PowerPoint OLE控件代理
        /// </summary>
        /// <param name="application">powerpoint应用程序</param>
        private static void clear_msoShapeNotPrimitive(Microsoft.Office.Interop.PowerPoint.Application application)
        {
            // The warning needs both no selection and no slides, so a presentation with slides but
            // nothing selected passes. Any exception from this check is swallowed, and the
            // clearing step still runs.
            try
            {
                if (application.ActivePresentation.Windows[1].Selection.Type.ToString().Equals("ppSelectionNone") && application.ActivePresentation.Slides.Count <= 0)
                {
                    MessageBox.Show("请首先建立一个POWERPOINT幻灯片！");
                    return;
                }
            }
            catch (Exception ex)
            {

            }
            try
            {

                Microsoft.Office.Interop.PowerPoint.Shapes shps = application.ActivePresentation.Windows[1].Selection.SlideRange.Shapes;
                // Deletes from the front of the z-order while shapes are ActiveX controls
                // (msoShapeNotPrimitive of type msoOLEControlObject) and stops at the first other
                // shape, so the user's pictures, tables and embedded objects stay. For [Control,
                // Control, Picture, Control], the first two go and the last one stays.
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
            }
            catch (Exception ex)
            {
                // Any failure while reading the selected slide or deleting shapes ends here with a
                // message that includes the exception text; nothing is rethrown.
                MessageBox.Show("请首先选中一个幻灯片！" + ex.Message);
            }
        }

    }

}
