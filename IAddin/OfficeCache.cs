/*
 * Static holders for the Word and PowerPoint application objects shared across the add-in.
 */
namespace IAddin
{
    /// <summary>
    /// 宿主程序对象，由加载项启动时设置；为null表示不在该宿主中运行
    /// </summary>
    public static class OfficeCache
    {
        public static Microsoft.Office.Interop.Word.Application WordApplication { get; set; }

        public static Microsoft.Office.Interop.PowerPoint.Application PPTApplication { get; set; }
    }
}
