/*
 * Button sets a message box can offer.
 */
namespace NORNELOR.Controls
{
    /// <summary>
    /// 消息框的按钮组合
    /// </summary>
    public enum MessageButton
    {
        OK,
        OKCancel,
        YesNo,
        YesNoCancel,
    }
}
