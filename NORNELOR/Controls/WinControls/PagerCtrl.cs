using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORNELOR.Controls.WinControls
{
    /// <summary>
    /// 分页条：上一页、页码、下一页，以及跳转框。
    /// 点击页码或上一页、下一页时先改PageIndex再触发OnPageChanged；跳转触发OnGoToPageChanged。
    /// </summary>
    public class PagerCtrl : UserControl
    {
        public delegate void delegateGoToPage(int curPage);

        /// <summary>
        /// 页码改变（此时PageIndex已是新页码）
        /// </summary>
        public event EventHandler OnPageChanged;

        /// <summary>
        /// 跳转到输入的页码
        /// </summary>
        public event delegateGoToPage OnGoToPageChanged;

        private const int ShowPages = 5;

        private readonly FlowLayoutPanel pnlPages = new FlowLayoutPanel();
        private readonly TextBox txtGoTo = new TextBox();
        private readonly Button btnGoTo = new Button();
        private readonly Label lblInfo = new Label();
        private int _pageSize = 10;
        private int _recordCount;

        public PagerCtrl()
        {
            pnlPages.Dock = DockStyle.Fill;
            pnlPages.WrapContents = false;
            txtGoTo.Name = "txtGoTo";
            txtGoTo.Width = 36;
            btnGoTo.Name = "btnGoTo";
            btnGoTo.AutoSize = true;
            btnGoTo.FlatStyle = FlatStyle.Flat;
            btnGoTo.Click += btnGoTo_Click;
            lblInfo.AutoSize = true;
            lblInfo.Visible = false;
            Controls.Add(pnlPages);
            DrawControl(0);
        }

        #region 公共属性
        /// <summary>
        /// 当前页，从1开始；没有记录时为0
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value > 0 ? value : 1; }
        }

        /// <summary>
        /// 总记录数，设置后重绘
        /// </summary>
        public int RecordCount
        {
            get { return _recordCount; }
            set { DrawControl(value); }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount
        {
            get { return (_recordCount + PageSize - 1) / PageSize; }
        }

        /// <summary>
        /// 是否显示记录数和页数
        /// </summary>
        public bool IsShowOther
        {
            get { return lblInfo.Visible; }
            set { lblInfo.Visible = value; }
        }

        /// <summary>
        /// 跳转按钮文字
        /// </summary>
        public string JumpText
        {
            get { return btnGoTo.Text; }
            set { btnGoTo.Text = value; }
        }
        #endregion

        /// <summary>
        /// 按总记录数绘制分页条
        /// </summary>
        public void DrawControl(int totalCount)
        {
            _recordCount = Math.Max(0, totalCount);
            pnlPages.SuspendLayout();
            pnlPages.Controls.Clear();
            int pageCount = PageCount;
            pnlPages.Controls.Add(pageButton("btnPrev", "上一页", PageIndex - 1, PageIndex > 1));
            int first = Math.Max(1, Math.Min(PageIndex - ShowPages / 2, pageCount - ShowPages + 1));
            for (int i = first; i <= pageCount && i < first + ShowPages; i++)
            {
                Button page = pageButton("btnPage" + i, i.ToString(), i, i != PageIndex);
                if (i == PageIndex)
                {
                    page.Font = new Font(Font, FontStyle.Bold);
                }
                pnlPages.Controls.Add(page);
            }
            pnlPages.Controls.Add(pageButton("btnNext", "下一页", PageIndex + 1, PageIndex < pageCount));
            pnlPages.Controls.Add(txtGoTo);
            pnlPages.Controls.Add(btnGoTo);
            lblInfo.Text = string.Format("共{0}条 {1}页", _recordCount, pageCount);
            pnlPages.Controls.Add(lblInfo);
            pnlPages.ResumeLayout();
        }

        private Button pageButton(string name, string text, int page, bool enabled)
        {
            Button button = new Button { Name = name, Text = text, AutoSize = true, FlatStyle = FlatStyle.Flat, Enabled = enabled, Tag = page };
            button.FlatAppearance.BorderSize = 0;
            button.Click += pageButton_Click;
            return button;
        }

        private void pageButton_Click(object sender, EventArgs e)
        {
            PageIndex = (int)((Button)sender).Tag;
            DrawControl(_recordCount);
            if (OnPageChanged != null)
            {
                OnPageChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 页码不是1到总页数之间的数字时不跳转
        /// </summary>
        private void btnGoTo_Click(object sender, EventArgs e)
        {
            int page;
            if (!int.TryParse(txtGoTo.Text.Trim(), out page) || page < 1 || page > PageCount)
            {
                txtGoTo.SelectAll();
                return;
            }
            if (OnGoToPageChanged != null)
            {
                OnGoToPageChanged(page);
            }
        }
    }
}
