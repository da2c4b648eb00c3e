/*
 * Holds the markers and headings used to recognise parts of an imported exam document, each with a
 * default. Most markers are wrapped in braces, such as {答案}, and the matching headings end with a
 * full-width colon, such as 答案：. MarkupConfigFile saves only AnswerContentTitle and
 * AnswerDiscribeTitle to its XML file; every other value keeps its default unless set in code.
 */
namespace NORNELOR.WordImport.Config
{
    public class MarkupTemplate
    {
        /// <summary>
        /// Defaults to a fixed text; per the property comment below, an empty value means the
        /// region does not exist.
        /// </summary>
        private string _questionRegion = "WD试题域";
        /// <summary>
        /// 问题域开始，为空则说明不存在
        /// </summary>
        public string QuestionRegion { get { return _questionRegion; } set { _questionRegion = value; } }
        private string _answerRegion = "WD答案域";
        /// <summary>
        /// 答案域开始，为空则说明不存在
        /// </summary>
        public string AnswerRegion { get { return _answerRegion; } set { _answerRegion = value; } }
        private string _title = string.Empty;//题号，如："1."，则数字都为1
        /// <summary>
        /// 题号标记
        /// </summary>
        public string Title { get { return _title; } set { _title = value; } }
        private string _questionType = string.Empty;//题型，如："单项选择题"
        /// <summary>
        /// 问题类型标记
        /// </summary>
        public string QuestionType { get { return _questionType; } set { _questionType = value; } }
        private string _answer = "{答案}";
        /// <summary>
        /// 答案标记去掉（答案）
        /// </summary>
        public string Answer { get { return _answer; } set { _answer = value; } }
        /// <summary>
        /// Saved by MarkupConfigFile as the answer content heading and restored into this property
        /// by its LoadTo.
        /// </summary>
        private string _answerContentTitle = "答案：";
        public string AnswerContentTitle { get { return _answerContentTitle; } set { _answerContentTitle = value; } }
        private string _answerDiscribe = "{解析}";
        /// <summary>
        /// 解析标记
        /// </summary>
        public string AnswerDiscribe { get { return _answerDiscribe; } set { _answerDiscribe = value; } }
        /// <summary>
        /// Saved by MarkupConfigFile as the answer discribe heading and restored along with
        /// AnswerContentTitle.
        /// </summary>
        private string _answerDiscribeTitle = "解析：";
        public string AnswerDiscribeTitle { get { return _answerDiscribeTitle; } set { _answerDiscribeTitle = value; } }
        private string _difficulty = "{难度}";
        /// <summary>
        /// 难度标记
        /// </summary>
        public string Difficulty { get { return _difficulty; } set { _difficulty = value; } }
        private string _difficultyTitle = "难度：";
        public string DifficultyTitle { get { return _difficultyTitle; } set { _difficultyTitle = value; } }
        private string _important = "{重要性}";
        /// <summary>
        /// 重要标记
        /// </summary>
        public string Important { get { return _important; } set { _important = value; } }
        private string _importantTitle = "重要性：";
        public string ImportantTitle { get { return _importantTitle; } set { _importantTitle = value; } }
        private string _sectionDirectory = "{章节目录}";
        /// <summary>
        /// 专题目录
        /// </summary>
        public string SectionDirectory { get { return _sectionDirectory; } set { _sectionDirectory = value; } }
        private string _sectionDirectoryTitle = "章节目录：";
        public string SectionDirectoryTitle { get { return _sectionDirectoryTitle; } set { _sectionDirectoryTitle = value; } }
        private string _knowLedgePoint = "{知识点}";
        /// <summary>
        /// 知识点标记
        /// </summary>
        public string KnowLedgePoint { get { return _knowLedgePoint; } set { _knowLedgePoint = value; } }
        private string _knowLedgePointTitle = "知识点：";
        public string KnowLedgePointTitle { get { return _knowLedgePointTitle; } set { _knowLedgePointTitle = value; } }
        /// <summary>
        /// The braced marker is the default; the trailing example shows a letter-range form.
        /// </summary>
        private string _options = "{选项}";//选择题选项，如："[A~J]"
        /// <summary>
        /// 选择题选项
        /// </summary>
        public string Options { get { return _options; } set { _options = value; } }
        private string _subQuestion = string.Empty;//子题，如："["
        /// <summary>
        /// 子题开始
        /// </summary>
        public string SubQuestion { get { return _subQuestion; } set { _subQuestion = value; } }
        private string _subAnswer = "{子答案}";//子题，如："[答.A]"
        /// <summary>
        /// 子题的答案
        /// </summary>
        public string SubAnswer { get { return _subAnswer; } set { _subAnswer = value; } }
        private string _paragraphStart = string.Empty;//段落标识
        /// <summary>
        /// 段落开始
        /// </summary>
        public string ParagraphStart { get { return _paragraphStart; } set { _paragraphStart = value; } }
        /// <summary>
        /// Defaults to a single space, unlike the other paragraph and title markers, which default
        /// to empty.
        /// </summary>
        private string _paragraphEnd = " "; //段落标识(新加行) 例如：素材 标记
        /// <summary>
        /// 段落结束
        /// </summary>
        public string ParagraphEnd { get { return _paragraphEnd; } set { _paragraphEnd = value; } }
        private string _questionID = "{题目}";
        /// <summary>
        /// 问题段落标记
        /// </summary>
        public string QuestionID { get { return _questionID; } set { _questionID = value; } }
        /// <summary>
        /// Empty by default, unlike QuestionID, which has a braced marker.
        /// </summary>
        private string _answerID = string.Empty;
        /// <summary>
        /// 回答标记
        /// </summary>
        public string AnswerID { get { return _answerID; } set { _answerID = value; } }
        private string _titleStart = string.Empty;//题号起始，如："("
        /// <summary>
        /// 题号起始
        /// </summary>
        public string TitleStart { get { return _titleStart; } set { _titleStart = value; } }
        private string _titleEnd = string.Empty;//题号结束，如： ") - "
        /// <summary>
        /// 题号闭合
        /// </summary>
        public string TitleEnd { get { return _titleEnd; } set { _titleEnd = value; } }
        /// <summary>
        /// 题号分割
        /// </summary>
        public string TitleSplitChar { get; set; }

        /// <summary>
        /// The section defaults are full-width: 【 opens, 】 closes and ； separates entries.
        /// </summary>
        private string _sectionSplitStart = "【";
        /// <summary>
        /// 章节开始标记
        /// </summary>
        public string SectionSplitStart { get { return _sectionSplitStart; } set { _sectionSplitStart = value; } }
        private string _sectionSplitEnd = "】";
        /// <summary>
        /// 章节结束标记
        /// </summary>
        public string SectionSplitEnd { get { return _sectionSplitEnd; } set { _sectionSplitEnd = value; } }
        private string _sectionSplit = "；";
        /// <summary>
        /// 章节分割
        /// </summary>
        public string SectionSplit { get { return _sectionSplit; } set { _sectionSplit = value; } }
    }
}
