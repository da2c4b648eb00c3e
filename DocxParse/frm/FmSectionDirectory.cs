/*
 * Lets the user pick a chapter and insert "【chapter name，grade ID，chapter ID，version ID，textbook
 * ID】；" into the active document. Versions load into the combo at construction. Choosing one lists
 * its textbooks, and double-clicking a textbook loads its chapters. OK needs a chapter node, reads
 * the textbook from that node's root and inserts at SectionDirecotryRangeStart.
 */
using System;
using System.Windows.Forms;
using IAddin;
using IAddin.Stage;
using NORNELOR.Entity;
using NORNELOR.Utils.Common;
using NORNELOR.WordImport.DAL;

namespace DocxParse.frm
{
    /// <summary>
    /// 选择章节目录（教材版本、教材、章节），在文档的指定位置插入【章节名，年级，章节ID，教材版本ID，教材ID】；
    /// </summary>
    public class FmSectionDirectory : Form
    {
        private readonly RestResSynBLL _resSynBLL = new RestResSynBLL();
        private ComboBox cbxVersion;
        private TreeView tvwDirectory;
        private Button btnOK;

        /// <summary>
        /// 插入位置（文档字符位置）
        /// </summary>
        public int SectionDirecotryRangeStart { get; set; }

        public FmSectionDirectory()
        {
            Text = "插入章节目录";
            ClientSize = new System.Drawing.Size(320, 420);
            cbxVersion = new ComboBox { Name = "cbxVersion", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            tvwDirectory = new TreeView { Name = "tvwDirectory", Dock = DockStyle.Fill, HideSelection = false };
            btnOK = new Button { Name = "btnOK", Text = "确定", Dock = DockStyle.Bottom };
            // btnOK is added last, so it is docked first at the bottom, the combo sits at the top
            // and the tree fills between them.
            Controls.Add(tvwDirectory);
            Controls.Add(cbxVersion);
            Controls.Add(btnOK);
            cbxVersion.SelectedIndexChanged += cbxVersion_SelectedIndexChanged;
            tvwDirectory.NodeMouseDoubleClick += tvwDirectory_NodeMouseDoubleClick;
            btnOK.Click += btnOK_Click;
            _resSynBLL.GetIssuerChild(StageConfig.Stage.ID, "", StageConfig.Course.ID, cbxVersion);
        }

        private void cbxVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComBoxItem item = cbxVersion.SelectedItem as ComBoxItem;
            // The tree is cleared on every change, and an item with ID "0" loads nothing.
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
            // Chapters load only for textbook nodes that have no children yet.
            if (version != null && e.Node.Nodes.Count == 0)
            {
                _resSynBLL.GetDirectoryChild(version.id, e.Node);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            TreeNode node = tvwDirectory.SelectedNode;
            // Directory here is NORNELOR.Entity.Directory, because this file does not import
            // System.IO.
            Directory directory = node == null ? null : node.Tag as Directory;
            if (directory == null)
            {
                WDMessageBox.ShowError("请选择章节！");
                return;
            }
            // The chapter's root node is the textbook, whose Version tag provides the last field.
            TreeNode book = node;
            while (book.Parent != null)
            {
                book = book.Parent;
            }
            // For chapter 第一章 with ID 11, grade 07, version 3 and textbook 25, the text is
            // "【第一章，07，11，3，25】；".
            string text = string.Format("【{0}，{1}，{2}，{3}，{4}】；", directory.jczjmlmc, StageConfig.Grade.ID, directory.id,
                ((ComBoxItem)cbxVersion.SelectedItem).ID, ((NORNELOR.Entity.Version)book.Tag).id);
            object start = SectionDirecotryRangeStart;
            OfficeCache.WordApplication.ActiveDocument.Range(ref start, ref start).InsertBefore(text);
            Close();
        }
    }
}
