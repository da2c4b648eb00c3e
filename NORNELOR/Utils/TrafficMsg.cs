using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NORNELOR.Utils
{
    /// <summary>
    /// 向窗口发送进度消息：wParam为百分比，lParam为携带文字的COPYDATASTRUCT。
    /// 消息直接交给句柄所属窗体的WndProc处理（同步，等同SendMessage）。
    /// </summary>
    public static class TrafficMsg
    {
        public const int WM_PROGRESS = 200;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpData;
        }

        /// <summary>
        /// Reflection reaches the protected WndProc. Invoke dispatches virtually, so a form's
        /// override such as ProgressView.WndProc is the code that runs.
        /// </summary>
        private static readonly MethodInfo WndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        public static int SendMessage(IntPtr hWnd, int msg, int wParam, ref COPYDATASTRUCT lParam)
        {
            // Returns 0 without sending when the handle belongs to no live control in this
            // process.
            Control control = Control.FromHandle(hWnd);
            if (control == null || control.IsDisposed)
            {
                return 0;
            }
            IntPtr data = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(COPYDATASTRUCT)));
            try
            {
                Marshal.StructureToPtr(lParam, data, false);
                Action send = () => WndProc.Invoke(control, new object[] { Message.Create(hWnd, msg, (IntPtr)wParam, data) });
                // Invoke runs the handler synchronously on the UI thread, so the unmanaged block
                // stays valid until the handler returns.
                if (control.InvokeRequired)
                    control.Invoke(send);
                else
                    send();
                return 1;
            }
            finally
            {
                // Frees the string that StructureToPtr allocated for lpData. It must run before
                // FreeHGlobal releases the block.
                Marshal.DestroyStructure(data, typeof(COPYDATASTRUCT));
                Marshal.FreeHGlobal(data);
            }
        }
    }
}
