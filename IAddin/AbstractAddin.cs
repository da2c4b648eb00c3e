/*
 * Base class for ribbon command handlers. CustomTaskPanes must be assigned at startup before
 * ViewActivePane is called. checkVersionEnable gates document-reading commands on a saved .docx.
 */
using System;
using System.IO;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools;
using NORNELOR.Utils.Common;

namespace IAddin
{
    /// <summary>
    /// 加载项功能区按钮的基类：检查当前文档，在宿主的任务窗格中显示窗格
    /// </summary>
    public abstract class AbstractAddin
    {
        /// <summary>
        /// 宿主的任务窗格集合，由加载项启动时设置
        /// </summary>
        public CustomTaskPaneCollection CustomTaskPanes { get; set; }

        /// <summary>
        /// 读写文档内容的功能要求当前文档已保存为Word 2007及以上的.docx文档（识别和上传按此格式读取文档），否则提示并返回false
        /// </summary>
        protected bool checkVersionEnable()
        {
            try
            {
                // A missing Word application counts as not enabled.
                Document document = OfficeCache.WordApplication == null ? null : OfficeCache.WordApplication.ActiveDocument;
                // An empty Path means the document was never saved. The extension test ignores
                // case, so "卷.DOCX" passes and "卷.doc" does not.
                if (document != null && !string.IsNullOrEmpty(document.Path)
                    && string.Equals(Path.GetExtension(document.FullName), ".docx", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }
            WDMessageBox.ShowInformation("请先将当前文档保存为Word 2007及以上版本的.docx文档！");
            return false;
        }

        /// <summary>
        /// 在任务窗格中显示窗格
        /// </summary>
        protected void ViewActivePane(CustomPaneUserControl control, int width, string title)
        {
            // Each call adds a new pane with the given title, sets its width and shows it.
            CustomTaskPane pane = CustomTaskPanes.Add(control, title);
            pane.Width = width;
            pane.Visible = true;
        }
    }
}
