using System.Windows.Forms;

namespace NORNELOR.Utils.Common
{
    /// <summary>
    /// 提示框
    /// </summary>
    public static class WDMessageBox
    {
        public static void ShowInformation(string message)
        {
            MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowError(string message)
        {
            MessageBox.Show(message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
