/*
 * Static helpers that open a WinMsgBox modally with whatever message, caption, button set and
 * image the caller passes. After the dialog closes, each one returns the result the dialog
 * recorded. Every call builds a new window, so no state carries over from one call to the next.
 */
using NORNELOR.Controls.CustomControls;

namespace NORNELOR.Controls
{
    public class MsgBox
    {
        /// <summary>
        /// The overloads differ only in which WinMsgBox constructor they call, so any values for
        /// omitted arguments come from that constructor.
        /// </summary>
        public static MessageResult Show(string message)
        {
            WinMsgBox messageBox = new WinMsgBox(message);
            // ShowDialog blocks until the window closes, so Result is read only after the user has
            // answered.
            messageBox.ShowDialog();
            return messageBox.Result;
        }

        public static MessageResult Show(string message, string caption)
        {
            WinMsgBox messageBox = new WinMsgBox(message, caption);
            messageBox.ShowDialog();
            return messageBox.Result;
        }

        public static MessageResult Show(string message, MessageButton button)
        {
            WinMsgBox messageBox = new WinMsgBox(message, button);
            messageBox.ShowDialog();
            return messageBox.Result;
        }

        public static MessageResult Show(string message, string caption, MessageButton button)
        {
            WinMsgBox messageBox = new WinMsgBox(message, caption, button);
            messageBox.ShowDialog();
            return messageBox.Result;
        }

        public static MessageResult Show(string message, MessageButton button, MessageImage image)
        {
            WinMsgBox messageBox = new WinMsgBox(message, button, image);
            messageBox.ShowDialog();
            return messageBox.Result;
        }

        public static MessageResult Show(string message, string caption, MessageButton button, MessageImage image)
        {
            WinMsgBox messageBox = new WinMsgBox(message, caption, button, image);
            messageBox.ShowDialog();
            return messageBox.Result;
        }
    }
}
