/*
 * Holds the per-question-type settings used to generate blank question skeletons. Six flags choose
 * which extra lines a question gets: answer, answer explanation, difficulty, importance, section
 * directory and knowledge point. The class also stores placeholder texts for the stem and for each
 * of those lines, plus a MarkupTemplate that supplies the tag titles. Subclasses only preset
 * placeholders in their constructors. The flags all start false, so a template adds no extra lines
 * until a caller turns them on. QuestionAbstractCreater reads these values when it builds its
 * region list and its word runs.
 */
using NORNELOR.WordImport.Config;

namespace NORNELOR.WordImport.DocCreater.Entities
{
    /// <summary>
    /// 设置题型的模板
    /// </summary>
    public class QuestionAbstractTemplate
    {
        //题型
        private string _questionType;

        /// <summary>
        /// 是否有答案标识
        /// </summary>
        public bool HasAnswer { get; set; }
        /// <summary>
        /// 是否有答案解析标识
        /// </summary>
        public bool HasAnswerDescribe { get; set; }
        /// <summary>
        /// 是否有难易度标识
        /// </summary>
        public bool HasDifficulty { get; set; }

        /// <summary>
        /// 是否有重要性标识
        /// </summary>
        public bool HasImportant { get; set; }

        /// <summary>
        /// 是否有章节目录标识
        /// </summary>
        public bool HasSectionDirectory { get; set; }
        /// <summary>
        /// 是否有知识点标识
        /// </summary>
        public bool HasKnowLedgePoint { get; set; }

        /// <summary>
        /// 题干
        /// </summary>
        private string _title = "    此处输入题干。";
        /// <summary>
        /// 答案
        /// </summary>
        private string _answer = "";
        /// <summary>
        /// 答案解析
        /// </summary>
        private string _answerDiscirbe = "";

        /// <summary>
        /// 难易度
        /// </summary>
        private string _difficult = "";

        /// <summary>
        /// 重要性
        /// </summary>
        private string _important = "";
        /// <summary>
        /// 章节目录
        /// </summary>
        private string _sectionDirectory = "";
        /// <summary>
        /// 知识点
        /// </summary>
        private string _knowledgePoint = "";


        /// <summary>
        /// Defaults to a placeholder stem with four leading spaces, and most subclasses replace it
        /// in their constructors. QuestionAbstractCreater writes it right after the question number
        /// and separator of each generated question.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Empty by default; the select, multi-select, judge and composite templates preset it.
        /// InitOtherRegions copies it as the content template of the answer line.
        /// </summary>
        public string Answer
        {
            get { return _answer; }
            set { _answer = value; }
        }

        public string AnswerDiscirbe
        {
            get { return _answerDiscirbe; }
            set { _answerDiscirbe = value; }
        }

        public string Difficulty
        {
            get { return _difficult; }
            set { _difficult = value; }
        }

        public string Important
        {
            get { return _important; }
            set { _important = value; }
        }

        public string SectionDirectory
        {
            get { return _sectionDirectory; }
            set { _sectionDirectory = value; }
        }

        public string KnowledgePoint
        {
            get { return _knowledgePoint; }
            set { _knowledgePoint = value; }
        }

        /// <summary>
        /// No initializer is given, so this stays null until a caller sets it.
        /// </summary>
        public string QuestionType
        {
            get { return _questionType; }
            set { _questionType = value; }
        }

        /// <summary>
        /// 标记模板
        /// </summary>
        private MarkupTemplate _markTemplate;

        /// <summary>
        /// Created lazily on first read, so it is never null. The QuestionAbstractCreater
        /// constructor replaces it with its SearchKey's Markup before any region titles are read
        /// from it.
        /// </summary>
        public MarkupTemplate MarkTemplate
        {
            get
            {
                if (_markTemplate == null)
                {
                    _markTemplate = new MarkupTemplate();
                }
                return _markTemplate;
            }
            set { _markTemplate = value; }
        }
       
    }
}
