using System.Drawing;
using System.Windows.Forms;

namespace NORNELOR.Controls.WinControls
{
    /// <summary>
    /// 带水印提示的文本框：内容为空且没有焦点时显示WaterMarkText
    /// </summary>
    public class TextBoxEx : TextBox
    {
        private const int WM_PAINT = 0x000F;

        public string WaterMarkText { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && !string.IsNullOrEmpty(WaterMarkText) && TextLength == 0 && !Focused)
            {
                using (Graphics g = Graphics.FromHwnd(Handle))
                {
                    TextRenderer.DrawText(g, WaterMarkText, Font, ClientRectangle, SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
            }
        }
    }
}
