/*
 * Holds a mark's ID and the character index where it starts, as a plain pair of properties with no
 * logic of its own.
 */
namespace NORNELOR.WordImport.DocParse.Entities
{
    /// <summary>
    /// 标记封装类
    /// </summary>
   public class MarkupPosition
    {
        private string _id;
        private int _startIndex;

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public int StartIndex
        {
            get { return _startIndex; }
            set { _startIndex = value; }
        }
    }  

}
