using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NORNELOR.Utils.form
{
    /// <summary>
    /// 进度窗口：收到TrafficMsg.WM_PROGRESS消息时显示百分比（wParam）和文字（lParam的COPYDATASTRUCT）
    /// </summary>
    public class ProgressView : Form
    {
        private ProgressBar pbProgress;
        private Label lbMessage;

        public ProgressView()
        {
            Text = "进度";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new System.Drawing.Size(320, 70);
            lbMessage = new Label { Left = 12, Top = 10, Width = 296, Text = "请稍候..." };
            pbProgress = new ProgressBar { Left = 12, Top = 36, Width = 296, Height = 20, Minimum = 0, Maximum = 100 };
            Controls.Add(lbMessage);
            Controls.Add(pbProgress);
            CreateControl();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == TrafficMsg.WM_PROGRESS)
            {
                // LParam must point to a COPYDATASTRUCT that stays allocated until this handler
                // returns.
                TrafficMsg.COPYDATASTRUCT data = (TrafficMsg.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(TrafficMsg.COPYDATASTRUCT));
                // ProgressBar.Value throws outside Minimum..Maximum, so wParam is clamped first.
                // For example, 150 shows as 100 and -5 shows as 0.
                pbProgress.Value = System.Math.Max(0, System.Math.Min(100, m.WParam.ToInt32()));
                lbMessage.Text = data.lpData;
                // The message is handled here, so it is not passed on to base.WndProc.
                return;
            }
            base.WndProc(ref m);
        }
    }
}
