/*
 * Inserts marker text from a MarkupTemplate into Novacode paragraphs, tagging question and answer
 * regions with ID, title start/end, paragraph start and paragraph end markers. Template is created
 * with defaults on first read. IsQuestionEnd starts true and nothing in this class changes it;
 * AddEndMarkup writes the end marker only when another caller has set it false. Most Add...Markup
 * methods share addToStart. Every insertion is made without tracked changes.
 */
using System.Linq;
using Novacode;
using NORNELOR.WordImport.Config;

namespace NORNELOR.WordImport.DocParse
{
    public class MarkupManager
    {

        /// <summary>
        /// Created lazily; assigning null makes the next read build a fresh default template.
        /// </summary>
        private MarkupTemplate _template;
        public MarkupTemplate Template
        {
            get
            {
                if (_template == null)
                {
                    _template = new MarkupTemplate();
                }
                return _template;
            }
            set { _template = value; }
        }
      
        /// <summary>
        /// True means the previous question is already closed, so in the initial state AddEndMarkup
        /// writes nothing.
        /// </summary>
        private bool _isQuestionEnd = true;
        public bool IsQuestionEnd
        {
            get { return _isQuestionEnd; }
            set { _isQuestionEnd = value; }
        }
        /// <summary>
        ///为试题添加结束标签段落标记
        /// </summary>
        public void AddEndMarkup(Paragraph prev_p)
        {
            if (!IsQuestionEnd)//上一个题未结束则自动添加结尾标识
            {
                // Adds ParagraphEnd to the end of prev_p. The chained calls then style that
                // appended text with MarkupFont's colour and size, and make it bold only when
                // IsBold is set.
                var tempPara = prev_p.Append(Template.ParagraphEnd);
                tempPara.Color(MarkupFont.Color).FontSize(MarkupFont.Size);
                if(MarkupFont.IsBold)
                tempPara.Bold();
            
            }
        }

        /// <summary>
        /// 向一个globalRegion的段落标记中添加段首start和开始标识段落标记,
        /// 注意段首是独立段落，开始标识按当前段属性添加，在添加之前就应当将段首添加之后应将当前段落切开start
        /// </summary>
        ///<param name="currentParagraph">当前段落，要添加标记的段落</param>
        /// <param name="splitIndex">标题结束字符所处的字符索引位置</param>
        /// <param name="region">标记所属的区域（试题或答案）</param>
        public void AddStartMarkup(Paragraph currentParagraph, int splitIndex, Region region)
        {
            // Region.Question selects the question title and ID; any other Region value uses the
            // answer ones.
            string title = region == Region.Question ? Template.Title : Template.Answer;
            string searchID = region == Region.Question ? Template.QuestionID : Template.AnswerID;

                //插入段开始标识和标题段起始（后插入的先写入文件)
                currentParagraph.InsertText(splitIndex + 1, Template.ParagraphStart, false, MarkupFont.Format);
                // Inserting at the same position as ParagraphStart puts title in front of it, so
                // that text reads title, then ParagraphStart.
                currentParagraph.InsertText(splitIndex + 1, title, false, MarkupFont.Format);

                //插入段标题标题段结束（后插入的先写入文件)
                currentParagraph.InsertText(splitIndex, Template.TitleEnd, false, MarkupFont.Format);
                // The insertions after splitIndex run first so that text added near the start
                // cannot shift their position. With text "1.abc" and splitIndex 1, the result is
                // searchID, TitleStart, "1", TitleEnd, ".", title, ParagraphStart, "abc".
                currentParagraph.InsertText(0, Template.TitleStart, false, MarkupFont.Format);
                // Inserted at 0 after TitleStart, so searchID ends up first in the paragraph.
                currentParagraph.InsertText(0, searchID, false, MarkupFont.Format);
           
        }

        /// <summary>
        /// 为答案的题目开始
        /// </summary>
        public void AddAnswerMarkup(Paragraph currentParagraph)
        {
            addToStart(currentParagraph, Template.Answer);
        }
        /// <summary>
        ///为段首添加答案解析开始
        /// </summary>
        public void AddAnswerDiscribeMarkup(Paragraph currentParagraph)
        {
            addToStart(currentParagraph, Template.AnswerDiscribe);
        }
        /// <summary>
        /// 为重点添加的开始标记
        /// </summary>
        public void AddImportantMarkup(Paragraph currentParagraph)
        {
            addToStart(currentParagraph, Template.Important);
        }

        /// <summary>
        /// 为难度添加的开始标记
        /// </summary>
        public void AddDifficultyMarkup(Paragraph currentParagraph)
        {
            addToStart(currentParagraph, Template.Difficulty);
        }
        /// <summary>
        /// 为知识点添加的开始标记
        /// </summary>
        public void AddKonwledgePointMarkup(Paragraph currentParagraph)
        {
            addToStart(currentParagraph, Template.KnowLedgePoint);
        }
        /// <summary>
        /// 为章节目录添加的开始标记
        /// </summary>
        public void AddSectionDirectoryMarkup(Paragraph currentParagraph)
        {
            addToStart(currentParagraph, Template.SectionDirectory);
        }
        //为问题题型选项标记
        public void AddQuestionOptionMarkup(Paragraph currentParagraph)
        {
            addToStart(currentParagraph, Template.Options);
        }
        //为试题的复杂题添加子问题的标记
        public void AddQuestionExplainSubMarkup(Paragraph currentParagraph)
        {
            addToStart(currentParagraph, Template.SubQuestion);
        }
        //为试题的复杂题解析添加子问题的标记
        public void AddAnswerExplainSubMarkup(Paragraph currentParagraph)
        {
            addToStart(currentParagraph, Template.SubAnswer);
        }
        /// <summary>
        /// Prefixes the paragraph with the given marker followed by ParagraphStart; for options the
        /// result is Options + ParagraphStart + original text.
        /// </summary>
        private void addToStart(Paragraph currentParagraph,string t)
        {
            currentParagraph.InsertText(0, string.Format("{0}{1}", t, Template.ParagraphStart), false, MarkupFont.Format);
        }

        /// <summary>
        /// 当问题进行标题修改后，原来的题型标签将被修改，需要对原来的题型标签内容也要修改，确保与修改同步
        /// </summary>
        /// <param name="currentParagraph">当前段</param>
        /// <param name="index">当前索引位置</param>
        /// <param name="replaceAfter">修改后的字符</param>
        public void ReplaceChar(Paragraph currentParagraph, int index, string replaceAfter)
        {
            // Written in content format (FormatContent), not marker format. The removal at index+1
            // assumes replaceAfter is one character long, so that the old character sits just
            // after it.
            currentParagraph.InsertText(index, replaceAfter, false, MarkupFont.FormatContent);
            currentParagraph.RemoveText(index + 1, 1, false);
        }
    }
}
