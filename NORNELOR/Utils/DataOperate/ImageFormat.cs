using System.Drawing;

namespace NORNELOR.Utils.DataOperate
{
    /// <summary>
    /// 资源格式的默认缩略图
    /// </summary>
    public static class ImageFormat
    {
        /// <summary>
        /// 按格式（如doc、png，可为空）取得缩略图：空白图
        /// </summary>
        public static Bitmap GetFormatImage(string format)
        {
            Bitmap bitmap = new Bitmap(60, 80);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.DrawRectangle(Pens.LightGray, 0, 0, 59, 79);
            }
            return bitmap;
        }
    }
}
