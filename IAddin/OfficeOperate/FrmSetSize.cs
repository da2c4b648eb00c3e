/*
 * Dialog for editing a media width and height, prefilled from a MediaProperty. Both buttons close
 * it with their DialogResult. Property then reads the chosen values as a new object.
 */
using System;
using System.Windows.Forms;

namespace IAddin.OfficeOperate
{
    /// <summary>
    /// 设置插入媒体的宽度和高度（磅），确定返回DialogResult.Yes
    /// </summary>
    public class FrmSetSize : Form
    {
        private NumericUpDown nudWidth;
        private NumericUpDown nudHeight;

        public FrmSetSize(MediaProperty property)
        {
            Text = "设置大小";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(220, 110);
            // Both boxes range from 0 to 5000. A starting value outside that range throws when it
            // is assigned.
            nudWidth = new NumericUpDown { Left = 70, Top = 12, Width = 130, Maximum = 5000, Value = property.Width };
            nudHeight = new NumericUpDown { Left = 70, Top = 42, Width = 130, Maximum = 5000, Value = property.Height };
            // Enter triggers OK with Yes and Esc triggers Cancel, through AcceptButton and
            // CancelButton.
            Button btnOK = new Button { Text = "确定", Left = 40, Top = 75, Width = 70, DialogResult = DialogResult.Yes };
            Button btnCancel = new Button { Text = "取消", Left = 120, Top = 75, Width = 70, DialogResult = DialogResult.Cancel };
            Controls.Add(new Label { Text = "宽度：", Left = 12, Top = 15, Width = 55 });
            Controls.Add(new Label { Text = "高度：", Left = 12, Top = 45, Width = 55 });
            Controls.AddRange(new Control[] { nudWidth, nudHeight, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// 设置的大小
        /// </summary>
        public MediaProperty Property
        {
            // Each read builds a new MediaProperty from the two boxes, converting their decimal
            // values to int.
            get { return new MediaProperty { Width = (int)nudWidth.Value, Height = (int)nudHeight.Value }; }
        }
    }
}
