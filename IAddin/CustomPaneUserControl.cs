/*
 * Base task-pane control that creates its handle during construction and can add a one-pixel grey
 * line across its top.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IAddin
{
    /// <summary>
    /// 任务窗格的基类。构造时即创建窗口句柄，窗格构造函数中启动的后台加载可以BeginInvoke回到界面线程。
    /// </summary>
    public class CustomPaneUserControl : UserControl
    {
        public CustomPaneUserControl()
        {
            CreateControl();
        }

        /// <summary>
        /// 在窗格顶部加一条标题下划线
        /// </summary>
        public void AddTitleUnderline()
        {
            Panel line = new Panel();
            line.Dock = DockStyle.Top;
            line.Height = 1;
            line.BackColor = Color.FromArgb(215, 215, 215);
            // Added after the other controls, it is docked first and lies above any other
            // top-docked control.
            Controls.Add(line);
        }
    }
}
