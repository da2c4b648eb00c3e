/*
 * Host kinds: none, Word or PowerPoint.
 */
namespace IAddin.OfficeOperate
{
    /// <summary>
    /// 当前宿主类型，名称会显示在错误信息中
    /// </summary>
    public enum APPType
    {
        none,
        word,
        ppt
    }
}
