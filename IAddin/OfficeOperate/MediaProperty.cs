/*
 * Carries the width and height an insert should use, 720 by 540 unless set. Several insert paths
 * treat a 0 in either dimension as a request for a default size.
 */
namespace IAddin.OfficeOperate
{
    /// <summary>
    /// 媒体文件属性
    /// </summary>
    public class MediaProperty
    {
        /// <summary>
        /// 文件宽度
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }
        private int _width = 720;

        /// <summary>
        /// 文件高度
        /// </summary>
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }
        private int _height = 540;
    }
}
