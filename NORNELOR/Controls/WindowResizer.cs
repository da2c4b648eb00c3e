using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace NORNELOR.Controls
{
    /// <summary>
    /// 拖动右下角的ResizeGrip改变窗口大小（不小于MinWidth、MinHeight）
    /// </summary>
    public class WindowResizer
    {
        private readonly Window _window;
        private Point _start;
        private Size _startSize;

        public WindowResizer(Window window)
        {
            _window = window;
        }

        public void addResizerRightDown(ResizeGrip grip)
        {
            grip.MouseLeftButtonDown += (s, e) =>
            {
                _start = _window.PointToScreen(e.GetPosition(_window));
                _startSize = new Size(_window.ActualWidth, _window.ActualHeight);
                grip.CaptureMouse();
                e.Handled = true;
            };
            grip.MouseMove += (s, e) =>
            {
                if (!grip.IsMouseCaptured)
                {
                    return;
                }
                Point now = _window.PointToScreen(e.GetPosition(_window));
                _window.Width = System.Math.Max(_window.MinWidth, _startSize.Width + now.X - _start.X);
                _window.Height = System.Math.Max(_window.MinHeight, _startSize.Height + now.Y - _start.Y);
            };
            grip.MouseLeftButtonUp += (s, e) => grip.ReleaseMouseCapture();
        }
    }
}
