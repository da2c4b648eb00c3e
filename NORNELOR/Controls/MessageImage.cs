/*
 * Icons a message box can show.
 */
namespace NORNELOR.Controls
{
    /// <summary>
    /// 消息框的图标
    /// </summary>
    public enum MessageImage
    {
        Information,
        Question,
        Error,
        Warning,
    }
}
