/*
 * Which button closed a message box.
 */
namespace NORNELOR.Controls
{
    /// <summary>
    /// 消息框的返回结果
    /// </summary>
    public enum MessageResult
    {
        OK,
        Cancel,
        Yes,
        No,
    }
}
