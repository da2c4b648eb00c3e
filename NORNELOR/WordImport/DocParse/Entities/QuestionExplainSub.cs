/*
 * Plain holder for one essay sub-question: its ID, its Title and AnswerLines, the number of answer
 * lines. Nothing here derives or checks these values; callers set them.
 */
namespace NORNELOR.WordImport.DocParse.Entities
{
    public class QuestionExplainSub
    {
        private string _id;
        /// <summary>
        /// 大题ID
        /// </summary>
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _title;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private int _answerLines;
        /// <summary>
        /// 行数
        /// </summary>
        public int AnswerLines
        {
            get { return _answerLines; }
            set { _answerLines = value; }
        }
    }
}
