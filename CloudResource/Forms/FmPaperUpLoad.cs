/*
 * Records an open Word paper in the local resource database and uploads it together with that
 * database. The constructor builds the controls and hands the category and version combo boxes to
 * the shared _resSynBLL for filling. Choosing a version reloads the textbook tree, and
 * double-clicking a textbook loads its chapters. The upload click saves the document and inserts a
 * t_zyzx_zlb row. It then links a catalogue row and a permission row to that row's ID, zips the
 * database file with the document in a temporary folder and sends the zip. Success or failure is
 * reported by message box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CloudResource.DAL.entity;
using DocxParse.common;
using IAddin.Stage;
using NORNELOR.Entity;
using NORNELOR.Tools;
using NORNELOR.Utils;
using NORNELOR.Utils.Common;
using NORNELOR.WordImport.BLL;
using NORNELOR.WordImport.DAL;

namespace CloudResource.Forms
{
    /// <summary>
    /// 上传试卷：试卷名称、试卷类别和章节，记入本地资源库（t_zyzx_zlb、t_zyzx_zl_cb、t_zyzx_tob_zlb_qx），
    /// 与文档一起打包上传到资源中心
    /// </summary>
    public class FmPaperUpLoad : Form
    {
        /// <summary>
        /// Shared by the constructor and both tree and combo handlers to load categories, versions,
        /// textbooks and chapters.
        /// </summary>
        private readonly RestResSynBLL _resSynBLL = new RestResSynBLL();
        private readonly Microsoft.Office.Interop.Word.Application _application;
        private readonly string _folder;
        private readonly string _fileName;
        private TextBox tbName;
        private ComboBox cbxCategory;
        private ComboBox cbxVersion;
        private TreeView tvwDirectory;
        private Button btnUpload;

        public FmPaperUpLoad(Microsoft.Office.Interop.Word.Application application, string folder, string fileName)
        {
            _application = application;
            _folder = folder;
            _fileName = fileName;
            Text = "上传试卷";
            ClientSize = new System.Drawing.Size(340, 460);
            // The name defaults to the file name without its extension, so "期中测试.docx" shows
            // "期中测试".
            tbName = new TextBox { Name = "tbName", Dock = DockStyle.Top, Text = Path.GetFileNameWithoutExtension(fileName) };
            cbxCategory = new ComboBox { Name = "cbxCategory", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            cbxVersion = new ComboBox { Name = "cbxVersion", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            tvwDirectory = new TreeView { Name = "tvwDirectory", Dock = DockStyle.Fill, HideSelection = false };
            btnUpload = new Button { Name = "btnUpload", Text = "上传", Dock = DockStyle.Bottom };
            // Docking is applied from the last added control back to the first. So the bottom
            // button is placed first, the label and box pairs stack from the top down in the order
            // 名称, 类别, 章节, and the tree added first fills what is left.
            Controls.Add(tvwDirectory);
            Controls.Add(cbxVersion);
            Controls.Add(new Label { Text = "教材章节：", Dock = DockStyle.Top });
            Controls.Add(cbxCategory);
            Controls.Add(new Label { Text = "试卷类别：", Dock = DockStyle.Top });
            Controls.Add(tbName);
            Controls.Add(new Label { Text = "试卷名称：", Dock = DockStyle.Top });
            Controls.Add(btnUpload);
            cbxVersion.SelectedIndexChanged += cbxVersion_SelectedIndexChanged;
            tvwDirectory.NodeMouseDoubleClick += tvwDirectory_NodeMouseDoubleClick;
            btnUpload.Click += btnUpload_Click;
            // The category combo is filled from the children of GlobalPaper.BasicResId. The
            // version combo is filled from the configured stage and course.
            _resSynBLL.GetBacicResoureIDChild(GlobalPaper.BasicResId, cbxCategory);
            _resSynBLL.GetIssuerChild(StageConfig.Stage.ID, "", StageConfig.Course.ID, cbxVersion);
        }

        private void cbxVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComBoxItem item = cbxVersion.SelectedItem as ComBoxItem;
            // The tree is cleared on every change. An item with ID "0" counts as no version, so
            // the tree stays empty.
            tvwDirectory.Nodes.Clear();
            if (item != null && item.ID != "0")
            {
                _resSynBLL.GetJCXXChild(item.ID, tvwDirectory);
            }
        }

        /// <summary>
        /// 双击教材加载其章节
        /// </summary>
        private void tvwDirectory_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            NORNELOR.Entity.Version version = e.Node.Tag as NORNELOR.Entity.Version;
            // Only textbook nodes without children load chapters, so double-clicking an already
            // loaded textbook adds nothing twice.
            if (version != null && e.Node.Nodes.Count == 0)
            {
                _resSynBLL.GetDirectoryChild(version.id, e.Node);
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // A name of only spaces is rejected like an empty one.
            if (string.IsNullOrEmpty(tbName.Text.Trim()))
            {
                WDMessageBox.ShowError("请输入试卷名称！");
                return;
            }
            try
            {
                // The document is saved first, so the file at _folder/_fileName that is measured
                // and copied below holds the current content.
                _application.ActiveDocument.Save();
                // With no category selected, zylm is empty. zygs is the extension without its dot,
                // for example "docx". zydx is the file's byte length cast to int.
                t_zyzx_zlb paper = new t_zyzx_zlb
                {
                    zymc = tbName.Text.Trim(),
                    zylm = cbxCategory.SelectedItem is ComBoxItem ? ((ComBoxItem)cbxCategory.SelectedItem).ID : "",
                    zygs = Path.GetExtension(_fileName).TrimStart('.'),
                    zylj = _fileName,
                    zydx = (int)new FileInfo(Path.Combine(_folder, _fileName)).Length,
                    cjrq = DateTime.Now,
                    creatertime = DateTime.Now,
                };
                zyzx_zlbBLL zlbBLL = new zyzx_zlbBLL();
                zlbBLL.AddEntity(paper);
                // The new record's ID is read back as the table's largest ID after the insert.
                // That ID links the catalogue and permission rows below.
                int zlid = zlbBLL.GetMaxID();
                // Stage, grade and course always come from StageConfig. The chapter, textbook and
                // version IDs are filled only when a chapter node is selected.
                t_zyzx_zl_cb catalogue = new t_zyzx_zl_cb { zlid = zlid, xd = StageConfig.Stage.ID, nj = StageConfig.Grade.ID, km = StageConfig.Course.ID };
                TreeNode node = tvwDirectory.SelectedNode;
                if (node != null && node.Tag is NORNELOR.Entity.Directory)
                {
                    TreeNode book = node;
                    // The chapter's root node is the textbook node whose Version tag supplies
                    // jcid.
                    while (book.Parent != null)
                    {
                        book = book.Parent;
                    }
                    catalogue.jcmlid = long.Parse(((NORNELOR.Entity.Directory)node.Tag).id);
                    catalogue.jcid = long.Parse(((NORNELOR.Entity.Version)book.Tag).id);
                    catalogue.jcbbid = long.Parse(((ComBoxItem)cbxVersion.SelectedItem).ID);
                }
                new zyzx_zlcbBLL().AddEntity(catalogue);
                // The permission row is tied to the same zlid and stamped with the current time as
                // a string.
                new zyzx_zlbqxBLL().AddEntity(new t_zyzx_tob_zlb_qx { zyid = zlid, zysyfwlx = "01", creatertime = DateTime.Now.ToString() });

                // A fresh GUID in "N" format (32 hex digits, no hyphens) keeps each upload's
                // package folder separate.
                string package = Path.Combine(AppPath.TempRootPath, "paper", Guid.NewGuid().ToString("N"));
                // The "files" folder receives the local database under GlobalPaper.DBName and the
                // document under its own name.
                FileOperate.FileCopy(CloudResource.DAL.BaseDAL.GetDBPath(), Path.Combine(package, "files", GlobalPaper.DBName));
                FileOperate.FileCopy(Path.Combine(_folder, _fileName), Path.Combine(package, "files", _fileName));
                // The zip is written beside "files" and not inside it, so the archive does not
                // include itself.
                string zip = Path.Combine(package, "resource.zip");
                SharpZipHelper.ZipFiles(zip, Path.Combine(package, "files"), null);
                JsUpLoad result = new RestHelper().UpLoadResourse(zip);
                // Only a non-null result whose result field is "success" counts as uploaded. A
                // null result is reported as no connection to the resource center.
                if (result != null && result.result == "success")
                {
                    WDMessageBox.ShowInformation("试卷上传成功！");
                    Close();
                }
                else
                {
                    WDMessageBox.ShowError("试卷上传失败：" + (result == null ? "无法连接资源中心" : result.errors));
                }
            }
            catch (Exception ex)
            {
                // The full exception is logged and only its message is shown. Rows inserted before
                // the failure stay in the database.
                Logger.ErrorWriteLog("上传试卷出错：" + ex);
                WDMessageBox.ShowError("试卷上传失败：" + ex.Message);
            }
        }
    }
}
