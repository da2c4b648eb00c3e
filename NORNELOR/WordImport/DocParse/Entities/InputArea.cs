/*
 * One run of underscores in a fill-in title: Start and End are inclusive character indexes of the
 * run, and Width is its measured display width in pixels plus 40.
 */
namespace NORNELOR.WordImport.DocParse.Entities
{
    /// <summary>
    /// 填空区域
    /// </summary>
    public class InputArea
    {
        private int _start;

        public int Start
        {
            get { return _start; }
            set { _start = value; }
        }

        private int _end;

        public int End
        {
            get { return _end; }
            set { _end = value; }
        }

        private int _width;

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }
    }
}
