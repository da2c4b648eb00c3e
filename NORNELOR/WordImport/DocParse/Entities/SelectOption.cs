/*
 * One parsed option: ID is its mark from OptionIDList, and Content is the text cut from after its
 * marker.
 */
namespace NORNELOR.WordImport.DocParse.Entities
{
    /// <summary>
    /// 选项
    /// </summary>
    public class SelectOption
    {
        private string _id;

        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _content;

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }
    }
}
