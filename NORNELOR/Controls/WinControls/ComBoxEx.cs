using System.Drawing;
using System.Windows.Forms;

namespace NORNELOR.Controls.WinControls
{
    /// <summary>
    /// 可设置边框颜色的下拉框
    /// </summary>
    public class ComBoxEx : ComboBox
    {
        private const int WM_PAINT = 0x000F;

        /// <summary>
        /// 边框颜色，Empty时使用默认边框
        /// </summary>
        public Color BorderColor { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && !BorderColor.IsEmpty)
            {
                using (Graphics g = Graphics.FromHwnd(Handle))
                using (Pen pen = new Pen(BorderColor))
                {
                    g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }
}
