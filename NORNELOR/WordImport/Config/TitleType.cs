namespace NORNELOR.WordImport.Config
{
    /// <summary>
    /// One question-number style: Discribe is how it looks, SplitMarkup is the character after the
    /// number, and ID is the value saved to the XML file.
    /// </summary>
    public class TitleType
    {
        /// <summary>
        /// 匹配拆分头部的字符
        /// </summary>
        private string _split;
        /// <summary>
        /// 匹配拆分头部的字符
        /// </summary>
        public string SplitMarkup { get { return _split; } set { _split = value; } }
        /// <summary>
        /// 描述
        /// </summary>
        private string _discribe;
        /// <summary>
        /// 描述
        /// </summary>
        public string Discribe { get { return _discribe; } set { _discribe = value; } }

        private int _id;
        public int ID { get { return _id; } set { _id = value; } }
    }
}
