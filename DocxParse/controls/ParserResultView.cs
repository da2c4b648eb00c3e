/*
 * Builds the question-import task pane, made up of a question tree, a status row with a color box
 * and a clickable result label, and the parse and upload buttons. All work is delegated to a
 * ParserControl that is given this pane as the owner for cross-thread calls. Recognition runs once
 * during construction and again on each parse click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DocxParse.control;

namespace DocxParse.controls
{
    /// <summary>
    /// 导入试题窗格：识别当前文档中的试题，显示试题树和检查结果，上传识别结果
    /// </summary>
    public class ParserResultView : IAddin.CustomPaneUserControl
    {
        private TreeView tvQuestions;
        private Label lbCheckType;
        private Label lbCheckResult;
        private Button btnParse;
        private Button btnUpload;
        private ParserControl _control;

        public ParserResultView()
        {
            tvQuestions = new TreeView { Name = "tvQuestions", Dock = DockStyle.Fill, ImageList = new ImageList() };
            // Two blank 16×16 images supply the indices 0 and 1 that ParserControl assigns to
            // question and type nodes.
            tvQuestions.ImageList.Images.Add(new Bitmap(16, 16));
            tvQuestions.ImageList.Images.Add(new Bitmap(16, 16));
            FlowLayoutPanel check = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
            lbCheckType = new Label { Name = "lbCheckType", Width = 12, Height = 12, Margin = new Padding(3, 8, 3, 3) };
            lbCheckResult = new Label { Name = "lbCheckResult", AutoSize = true, Cursor = Cursors.Hand, Margin = new Padding(3, 6, 3, 3) };
            check.Controls.Add(lbCheckType);
            check.Controls.Add(lbCheckResult);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            btnParse = new Button { Name = "btnParse", Text = "重新识别", AutoSize = true };
            btnUpload = new Button { Name = "btnUpload", Text = "试题上传", AutoSize = true };
            buttons.Controls.Add(btnParse);
            buttons.Controls.Add(btnUpload);
            // The buttons panel is added last, so it is docked first at the very bottom, the
            // status row sits above it, and the tree fills the rest.
            Controls.Add(tvQuestions);
            Controls.Add(check);
            Controls.Add(buttons);
            AddTitleUnderline();
            _control = new ParserControl(this, tvQuestions, lbCheckType, lbCheckResult);
            btnParse.Click += btnParse_Click;
            btnUpload.Click += btnUpload_Click;
            // Parsing runs synchronously on the UI thread, so opening the pane waits until
            // recognition finishes.
            _control.Start(null);
        }

        private void btnParse_Click(object sender, EventArgs e)
        {
            _control.Start(null);
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // The delegate's BeginInvoke runs Upload on a thread-pool thread. This is why Upload
            // marshals its window work back with Invoke.
            new Action(_control.Upload).BeginInvoke(null, null);
        }
    }
}
