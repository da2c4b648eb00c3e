using NORNELOR.Controls.CustomControls;

namespace NORNELOR.Controls
{
    public class MsgBox
    {
        /// <summary>
        /// Each overload builds a WinMsgBox from the given arguments and shows it modally. Choices
        /// that are left out are decided by the matching WinMsgBox constructor.
        /// </summary>
        public static MessageResult Show(string message)
        {
            string text = message;
            WinMsgBox messageBox = new WinMsgBox(text);
            // ShowDialog blocks until the dialog closes, so Result is read only after the user has
            // dismissed it.
            messageBox.ShowDialog();
            return messageBox.Result;
        }

        public static MessageResult Show(string message, string caption)
        {
            string text = message;
            WinMsgBox messageBox = new WinMsgBox(text, caption);
            messageBox.ShowDialog();
            return messageBox.Result;
        }

        public static MessageResult Show(string message, MessageButton button)
        {
            string text = message;
            WinMsgBox messageBox = new WinMsgBox(text, button);
            messageBox.ShowDialog();
            return messageBox.Result;
        }

        public static MessageResult Show(string message, string caption, MessageButton button)
        {
            string text = message;
            WinMsgBox messageBox = new WinMsgBox(text, caption, button);
            messageBox.ShowDialog();
            return messageBox.Result;
        }

        public static MessageResult Show(string message, MessageButton button, MessageImage image)
        {
            string text = message;
            WinMsgBox messageBox = new WinMsgBox(text, button, image);
            messageBox.ShowDialog();
            return messageBox.Result;
        }

        public static MessageResult Show(string message, string caption, MessageButton button, MessageImage image)
        {
            string text = message;
            WinMsgBox messageBox = new WinMsgBox(text, caption, button, image);
            messageBox.ShowDialog();
            return messageBox.Result;
        }
    }
}
