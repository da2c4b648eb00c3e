/*
 * A WinForms Panel that paints its own one-pixel border in BorderColor, either square or with
 * rounded corners. It turns on user painting with double buffering and redraw on resize, and each
 * appearance setter calls Invalidate so a change shows on the next paint. OnPaint draws a square
 * border with ControlPaint.DrawBorder, or a rounded outline built by CreatePath.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;




namespace NORNELOR.Controls.UserControls
{
    [Designer(typeof(ParentControlDesigner))] //设置该控件是否支持可视化设计
    public class CustomPanel : Panel
    {

        private Color _BorderColor;
        /// <summary>
        /// 获得或设置控件的边框颜色
        /// </summary>
        [Description("获得或设置控件的边框颜色")]
        [Category("外观")]
        public Color BorderColor
        {
            set
            {
                // Color.Empty, whose ToString gives "Color [Empty]", is replaced by the gray 181,
                // 181, 181, so once this property is set the border always has a real color.
                _BorderColor = value.ToString() == "Color [Empty]" ? Color.FromArgb(181, 181, 181) : value;
                this.Invalidate();
            }
            get { return _BorderColor; }
        }

        private bool _IsRoundBorder;
        /// <summary>
        /// 设置边框是否圆角
        /// </summary>
        [Description("设置边框是否圆角")]
        [Category("外观")]
        public bool IsRoundBorder
        {
            set
            {
                _IsRoundBorder = value;
                this.Invalidate();
            }
            get { return _IsRoundBorder; }
        }

        private bool _IsShowCaption;
        /// <summary>
        /// 是否显示标题
        /// </summary>
        [Description("是否显示标题")]
        [Category("外观")]
        public bool IsShowCaption
        {
            set
            {
                _IsShowCaption = value;
                this.Invalidate();
            }
            get { return _IsShowCaption; }
        }


        public CustomPanel()
        {
            //启用双缓冲
            this.SetStyle(ControlStyles.UserPaint |
                        ControlStyles.ResizeRedraw |
                        ControlStyles.AllPaintingInWmPaint |
                        ControlStyles.DoubleBuffer |
                        ControlStyles.OptimizedDoubleBuffer, true);
            this.ResizeRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            if (_IsRoundBorder)
            {
                // The corner arcs use an 8-pixel bounding box. Correction keeps the right and
                // bottom edges inside the client area.
                using (GraphicsPath roundPath = CreatePath(this.ClientRectangle, 8, true))
                {
                    g.FillPath(Brushes.Transparent, roundPath);
                    using (Pen pen = new Pen(_BorderColor))
                    {
                        g.DrawPath(pen, roundPath);
                    }
                }
            }
            else
            {
                ControlPaint.DrawBorder(g, this.ClientRectangle, _BorderColor, ButtonBorderStyle.Solid);
            }
        }

        /// <summary>
        /// Builds a closed outline from four arcs, clockwise from the top-left corner. radius is
        /// the width and height of each arc's bounding box. ClientRectangle's Right and Bottom lie
        /// one pixel past the last column and row, so correction subtracts 1 there. For example, a
        /// 100 by 50 rectangle at 0,0 with radius 8 puts the right arcs at x = 91 and the bottom
        /// arcs at y = 41.
        /// </summary>
        private GraphicsPath CreatePath(Rectangle rect, int radius, bool correction)
        {
            GraphicsPath gp = new GraphicsPath();
            int ic = correction ? 1 : 0;
            gp.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
            gp.AddArc(rect.Right - radius - ic, rect.Y, radius, radius, 270, 90);
            gp.AddArc(rect.Right - radius - ic, rect.Bottom - radius - ic, radius, radius, 0, 90);
            gp.AddArc(rect.X, rect.Bottom - radius - ic, radius, radius, 90, 90);
            gp.CloseFigure();
            return gp;
        }
    }
}
