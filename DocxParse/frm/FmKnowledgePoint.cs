/*
 * Lets the user find a knowledge point and insert "【name，ID】；" into the active document. Searches
 * use the keyword with the configured stage and course, and the results are built recursively into
 * the tree. A point's children are fetched on double-click when it has none yet. The caller sets
 * KnowledgePointRangeStart before the dialog is used, and OK inserts at that position, which is 0
 * (the document start) if never set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IAddin;
using IAddin.Stage;
using NORNELOR.Entity;
using NORNELOR.Utils.Common;
using NORNELOR.WordImport.DAL;

namespace DocxParse.frm
{
    /// <summary>
    /// 查找、选择知识点，在文档的指定位置插入【知识点名称，知识点ID】；
    /// </summary>
    public class FmKnowledgePoint : Form
    {
        private readonly RestResSynBLL _resSynBLL = new RestResSynBLL();
        private TextBox tbKeyword;
        private Button btnSearch;
        private TreeView tvwKnowledgePoint;
        private Button btnOK;

        /// <summary>
        /// 插入位置（文档字符位置）
        /// </summary>
        public int KnowledgePointRangeStart { get; set; }

        public FmKnowledgePoint()
        {
            Text = "插入知识点";
            ClientSize = new System.Drawing.Size(320, 420);
            // btnSearch is added after tbKeyword, so it is docked first on the right and the text
            // box fills the remaining width.
            Panel top = new Panel { Dock = DockStyle.Top, Height = 28 };
            tbKeyword = new TextBox { Name = "tbKeyword", Dock = DockStyle.Fill };
            btnSearch = new Button { Name = "btnSearch", Text = "搜索", Dock = DockStyle.Right };
            top.Controls.Add(tbKeyword);
            top.Controls.Add(btnSearch);
            tvwKnowledgePoint = new TreeView { Name = "tvwKnowledgePoint", Dock = DockStyle.Fill, HideSelection = false };
            btnOK = new Button { Name = "btnOK", Text = "确定", Dock = DockStyle.Bottom };
            Controls.Add(tvwKnowledgePoint);
            Controls.Add(top);
            Controls.Add(btnOK);
            btnSearch.Click += btnSearch_Click;
            tvwKnowledgePoint.NodeMouseDoubleClick += tvwKnowledgePoint_NodeMouseDoubleClick;
            btnOK.Click += btnOK_Click;
            // The first search runs with an empty keyword.
            search();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            search();
        }

        /// <summary>
        /// 按关键字查找知识点，关键字为空时列出全部
        /// </summary>
        private void search()
        {
            // The tree is cleared before each query, so a null result leaves it empty.
            tvwKnowledgePoint.Nodes.Clear();
            JsKnowledgePoint result = _resSynBLL.GetKnowledgePointByInfo(tbKeyword.Text.Trim(), StageConfig.Stage.ID, StageConfig.Course.ID);
            if (result != null)
            {
                addNodes(tvwKnowledgePoint.Nodes, result.content);
            }
        }

        private void addNodes(TreeNodeCollection nodes, List<KnowledgePoint> points)
        {
            foreach (KnowledgePoint point in points)
            {
                // Each node's Tag holds its KnowledgePoint, which the double-click and OK handlers
                // read back.
                TreeNode node = new TreeNode(point.zsdmc) { Tag = point };
                nodes.Add(node);
                if (point.childnode != null)
                {
                    addNodes(node.Nodes, point.childnode);
                }
            }
        }

        /// <summary>
        /// 双击没有下级的知识点时加载其下级
        /// </summary>
        private void tvwKnowledgePoint_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            KnowledgePoint point = e.Node.Tag as KnowledgePoint;
            // Only a childless node queries the server, so a point whose query returns nothing is
            // queried again on every double-click.
            if (point != null && e.Node.Nodes.Count == 0)
            {
                JsKnowledgePoint result = _resSynBLL.GetKnowledgePointByIDInfo(StageConfig.Stage.ID, StageConfig.Course.ID, point.id);
                if (result != null)
                {
                    addNodes(e.Node.Nodes, result.content);
                    e.Node.Expand();
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            KnowledgePoint point = tvwKnowledgePoint.SelectedNode == null ? null : tvwKnowledgePoint.SelectedNode.Tag as KnowledgePoint;
            if (point == null)
            {
                WDMessageBox.ShowError("请选择知识点！");
                return;
            }
            // Range takes ref object arguments, so the position is boxed once and used as both
            // start and end. That gives an empty range at that character.
            object start = KnowledgePointRangeStart;
            // For the name 勾股定理 and ID 1001, the text inserted is "【勾股定理，1001】；".
            OfficeCache.WordApplication.ActiveDocument.Range(ref start, ref start).InsertBefore(string.Format("【{0}，{1}】；", point.zsdmc, point.id));
            Close();
        }
    }
}
