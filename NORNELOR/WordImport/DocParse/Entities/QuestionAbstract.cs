/*
 * Holds one question parsed from a Word document. A region object adds Novacode paragraphs to its
 * per-section lists, and GetCommonField later turns those lists into HTML and text fields. Every
 * conversion goes through Parent.Parent.CombineTextAndImage, so Parent and its own Parent must be
 * set before any Get method runs. Title, answer description and answer join all their paragraphs
 * with "<br/>", while difficulty, importance, section and knowledge point use only the first
 * paragraph, and removeMarkup then strips each template label. Title must be assigned before
 * GetCommonField, because the tree title is derived from it.
 */
using System;
using System.Collections.Generic;
using Novacode;
using System.Xml.Linq;
using NORNELOR.WordImport.Config;

namespace NORNELOR.WordImport.DocParse.Entities
{
    public class QuestionAbstract
    {
        #region Filed
        private string _id = "";
        /// <summary>
        /// 父问题ID
        /// </summary>
        private string _parentid;
        /// <summary>
        /// 问题管理类对象
        /// </summary>
        private QuestionAbstractRegion _parent;
        /// <summary>
        /// These text fields start as empty strings rather than null because removeMarkup calls
        /// IndexOf on them, which would throw on null.
        /// </summary>
        private string _Content = "";
        private string _Title = "";    
        private string _treeTitle = "";
        private string _titleHTML = "";
        private string _important = "";
        private string _difficulty = "";
        private string _answerDiscribe = "";
        private string _knowledgePoint = "";
        private string _sectionDirectory = "";
        /// <summary>
        /// 题干Paragraphs
        /// </summary>
        private IList<Paragraph> _titleParagraghs;
        /// <summary>
        /// 参考答案段落
        /// </summary>
        private IList<Paragraph> _answerParagraghs;
        /// <summary>
        /// 答案描述
        /// </summary>
        private IList<Paragraph> _answerDiscribeParagraghs;
        /// <summary>
        /// 重要性
        /// </summary>
        private IList<Paragraph> _importantParagraghs;
        /// <summary>
        /// 难度
        /// </summary>
        private IList<Paragraph> _difficultyParagraghs;
        /// <summary>
        /// 知识点
        /// </summary>
        private IList<Paragraph> _knowledgePointParagraghs;
        /// <summary>
        /// 节讲授
        /// </summary>
        private IList<Paragraph> _sectionDirectoryParagraghs;
        /// <summary>
        /// 答案对象
        /// </summary>
        private AnswerOption _answer;
        /// <summary>
        /// 题型
        /// </summary>
        private string _stlx;
        /// <summary>
        /// 总控高
        /// </summary>
        private string _zkg;
        /// <summary>
        /// 问题类型
        /// </summary>
        private string _questiontype;
        #endregion
        #region Proptery
        /// <summary>
        /// 所属区间
        /// </summary>
        public QuestionAbstractRegion Parent
        {
            // The region whose Parent supplies CombineTextAndImage and whose Markup.Template
            // supplies the labels stripped in GetCommonField; it must be set before any Get method
            // is called.
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// 父ID
        /// </summary>
        public string ParentID
        {
            get { return _parentid; }
            set { _parentid = value; }
        }

        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 文本内容
        /// </summary>
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        /// <summary>
        /// 树型题目标题
        /// </summary>
        public string TreeTitle
        {
            get { return _treeTitle; }
            set { _treeTitle = value; }
        }

        /// <summary>
        /// 题干HTML
        /// </summary>
        public string TitleHTML
        {
            get { return _titleHTML; }
            set { _titleHTML = value; }
        }

        /// <summary>
        /// 重要性
        /// </summary>
        public string Important
        {
            get { return _important; }
            set { _important = value; }
        }

        /// <summary>
        /// 难度
        /// </summary>
        public string Difficulty
        {
            get { return _difficulty; }
            set { _difficulty = value; }
        }

        /// <summary>
        /// 参考答案Discribe
        /// </summary>
        public string AnswerDiscribe
        {
            get { return _answerDiscribe; }
            set { _answerDiscribe = value; }
        }

        /// <summary>
        /// 知识点
        /// </summary>
        public string KnowledgePoint
        {
            get { return _knowledgePoint; }
            set { _knowledgePoint = value; }
        }

        /// <summary>
        /// 节讲授
        /// </summary>
        public string SectionDirectory
        {
            get { return _sectionDirectory; }
            set { _sectionDirectory = value; }
        }

        /// <summary>
        /// 题干Paragraphs
        /// </summary>
        public IList<Paragraph> TitleParagraghs
        {
            // The list is created on first read, so callers can Add without a null check, and
            // assigning null just makes the next read create a new empty list; every paragraph
            // list below follows the same pattern.
            get
            {
                if (_titleParagraghs == null)
                {
                    _titleParagraghs = new List<Paragraph>();
                }
                return _titleParagraghs;
            }
            set { _titleParagraghs = value; }
        }
        /// <summary>
        /// 参考答案段落
        /// </summary>
        public IList<Paragraph> AnswerParagraghs
        {
            get
            {
                if (_answerParagraghs == null)
                {
                    _answerParagraghs = new List<Paragraph>();
                }
                return _answerParagraghs;
            }
            set { _answerParagraghs = value; }
        }

        /// <summary>
        /// 答案描述段落
        /// </summary>
        public IList<Paragraph> AnswerDiscribeParagraghs
        {
            get
            {
                if (_answerDiscribeParagraghs == null)
                {
                    _answerDiscribeParagraghs = new List<Paragraph>();
                }
                return _answerDiscribeParagraghs;
            }
            set { _answerDiscribeParagraghs = value; }
        }

        /// <summary>
        /// 重要性
        /// </summary>
        public IList<Paragraph> ImportantParagraghs
        {
            get
            {
                if (_importantParagraghs == null)
                {
                    _importantParagraghs = new List<Paragraph>();
                }
                return _importantParagraghs;
            }
            set { _importantParagraghs = value; }
        }

        /// <summary>
        /// 难度
        /// </summary>
        public IList<Paragraph> DifficultyParagraghs
        {
            get
            {
                if (_difficultyParagraghs == null)
                {
                    _difficultyParagraghs = new List<Paragraph>();
                }
                return _difficultyParagraghs;
            }
            set { _difficultyParagraghs = value; }
        }

        /// <summary>
        /// 知识点
        /// </summary>
        public IList<Paragraph> KnowledgePointParagraghs
        {
            get
            {
                if (_knowledgePointParagraghs == null)
                {
                    _knowledgePointParagraghs = new List<Paragraph>();
                }
                return _knowledgePointParagraghs;
            }
            set { _knowledgePointParagraghs = value; }
        }

        /// <summary>
        /// 节讲授
        /// </summary>
        public IList<Paragraph> SectionDirectoryParagraghs
        {
            get
            {
                if (_sectionDirectoryParagraghs == null)
                {
                    _sectionDirectoryParagraghs = new List<Paragraph>();
                }
                return _sectionDirectoryParagraghs;
            }
            set { _sectionDirectoryParagraghs = value; }
        }
        #region 获取各标记
        /// <summary>
        /// _titleHTML is passed by reference, so the helper writes straight into TitleHTML.
        /// isStartTitle is passed through by reference too, so any change the helper makes to it is
        /// seen by the next paragraph's call.
        /// </summary>
        public void GetTitleHTML(XElement titleParagraghXML, ref bool isStartTitle)
        {
            this.Parent.Parent.CombineTextAndImage(titleParagraghXML, ref _titleHTML, ref isStartTitle);
        }
        public void GetAnswerDiscribeHTML(XElement paragraghXML, ref bool isStart)
        {
            this.Parent.Parent.CombineTextAndImage(paragraghXML, ref _answerDiscribe, ref isStart);
        }

        /// <summary>
        /// The answer text lives on the AnswerOption object rather than in a field here, so the
        /// helper writes into a fresh local string and the result is appended to Answer.OptionHTML;
        /// reading Answer creates the AnswerOption if none exists yet.
        /// </summary>
        public void GetAnswerHTML(XElement paragraghXML, ref bool isStart)
        {
            string olderoptioncontent = string.Empty;
            this.Parent.Parent.CombineTextAndImage(paragraghXML, ref olderoptioncontent, ref isStart);
            Answer.OptionHTML += olderoptioncontent;
        }

        /// <summary>
        /// This method, like the importance, knowledge point and section methods below, starts from
        /// its own local flag of false instead of taking the caller's, so its result does not
        /// depend on earlier paragraphs' flag state.
        /// </summary>
        public void GetDifficulty(XElement paragraghXML)
        {
            bool isStart = false; this.Parent.Parent.CombineTextAndImage(paragraghXML, ref _difficulty, ref isStart);
        }

        public void GetImportant(XElement paragraghXML)
        {
            bool isStart = false; this.Parent.Parent.CombineTextAndImage(paragraghXML, ref _important, ref isStart);
        }

        public void GetKnowledgePoint(XElement paragraghXML)
        {
            bool isStart = false; this.Parent.Parent.CombineTextAndImage(paragraghXML, ref _knowledgePoint, ref isStart);
        }

        public void GetSectionDirectory(XElement paragraghXML)
        {
            bool isStart = false; this.Parent.Parent.CombineTextAndImage(paragraghXML, ref _sectionDirectory, ref isStart);
        }
        #endregion
        #region
        /// <summary>
        /// 获取公共字段信息
        /// </summary>
        public void GetCommonField()
        {
            // The field is cleared first because paragraphs are written into TitleHTML by
            // reference below. AnswerDiscribe and Answer.OptionHTML are not cleared here, so they
            // extend whatever they already hold.
            TitleHTML = "";
            TreeTitle = GetTreeTitle();
            // One flag is shared by the title, answer description and answer loops, so whatever
            // state the helper leaves in it after the last title paragraph carries into the
            // description and then into the answer.
            bool isStart = false; 
            //获取题干字符串
            foreach (Paragraph paragraph in TitleParagraghs)
            {
                GetTitleHTML(paragraph.Xml, ref isStart);
                TitleHTML += "<br/>";
            }
            // The title is cut from just after the first TitleSplitChar to just before the final
            // "<br/>"; the +1 skips exactly one character, so the split marker is treated as a
            // single character. With "." as the marker, "1.What is X<br/>" gives firstIndex 1,
            // endIndex 11 and Substring(2, 9) = "What is X". If the marker is absent, firstIndex
            // is -1 and only the trailing break goes; with no title paragraphs, endIndex is -1 and
            // TitleHTML stays empty.
            int endIndex = TitleHTML.LastIndexOf("<br/>");
            int firstIndex = TitleHTML.IndexOf(Parent.Markup.Template.TitleSplitChar);
            if (endIndex > -1)
            {
                TitleHTML = TitleHTML.Substring(firstIndex + 1, endIndex - firstIndex - 1);
            }
            //答案描述
            foreach (Paragraph paragraph in AnswerDiscribeParagraghs)
            {
                GetAnswerDiscribeHTML(paragraph.Xml, ref isStart);
                AnswerDiscribe += "<br/>";
            }
            // Only the final "<br/>" is dropped; breaks between paragraphs stay in the text.
            endIndex = AnswerDiscribe.LastIndexOf("<br/>");
            if (endIndex > -1)
            {
                AnswerDiscribe = AnswerDiscribe.Substring(0, endIndex);
            }
            // removeMarkup cuts the first occurrence of the label and everything before it, so any
            // text ahead of the label in the first paragraph is lost too.
            AnswerDiscribe = removeMarkup(AnswerDiscribe, Parent.Markup.Template.AnswerDiscribeTitle);
            //答案
            foreach (Paragraph paragraph in AnswerParagraghs)
            {
                GetAnswerHTML(paragraph.Xml, ref isStart);
                Answer.OptionHTML += "<br/>";
            }
            endIndex = Answer.OptionHTML.LastIndexOf("<br/>");
            if (endIndex > -1)
            {
                Answer.OptionHTML = Answer.OptionHTML.Substring(0, endIndex);
            }
            Answer.OptionHTML = removeMarkup(Answer.OptionHTML, Parent.Markup.Template.AnswerContentTitle);
            //难度
            foreach (Paragraph paragraph in DifficultyParagraghs)
            {
                // The break ends the loop after one pass, so only the first difficulty paragraph
                // is read, and an empty list leaves Difficulty as it was before the label is
                // stripped. The same holds for the three loops below.
                GetDifficulty(paragraph.Xml);
                break;
            }
            // The label-free text is handed to DifficultyConfig.GetCode, and its return value
            // replaces Difficulty.
            Difficulty = DifficultyConfig.GetCode(removeMarkup(Difficulty, Parent.Markup.Template.DifficultyTitle));
            //重要性
            foreach (Paragraph paragraph in ImportantParagraghs)
            {
                GetImportant(paragraph.Xml);
                break;
            }
            // Importance is converted through ImportantConfig.GetCode in the same way; section and
            // knowledge point below keep the stripped text as it is.
            Important = ImportantConfig.GetCode(removeMarkup(Important, Parent.Markup.Template.ImportantTitle));
            //节授
            foreach (Paragraph paragraph in SectionDirectoryParagraghs)
            {
                GetSectionDirectory(paragraph.Xml);
                break;
            }
            SectionDirectory = removeMarkup(SectionDirectory, Parent.Markup.Template.SectionDirectoryTitle);
            //知识点
            foreach (Paragraph paragraph in KnowledgePointParagraghs)
            {
                GetKnowledgePoint(paragraph.Xml);
                break;
            }
            KnowledgePoint = removeMarkup(KnowledgePoint, Parent.Markup.Template.KnowLedgePointTitle);
            
        }
        /// <summary>
        /// Returns the text after the first occurrence of the label, trimmed; when the label is
        /// absent, the whole text comes back trimmed. With the label "Answer:", " x Answer: B "
        /// becomes "B". An empty label matches at index 0 and returns the original trimmed, and a
        /// null label or null text throws.
        /// </summary>
        private string removeMarkup(string orginal, string markup)
        {
            int index = orginal.IndexOf(markup);
            return (index == -1 ? orginal : orginal.Substring(index + markup.Length, orginal.Length - index - markup.Length)).Trim();
        }
        #endregion
        /// <summary>
        /// Titles up to ViewConfig.QuestionTreeChars characters come back unchanged, and longer
        /// ones are cut to that many characters plus "...". If the setting were 10, a 15-character
        /// title would yield its first 10 characters followed by "...". A null or empty title
        /// yields "".
        /// </summary>
        public string GetTreeTitle()
        {
            if(!string.IsNullOrEmpty(Title))
            {
                if(Title.Length <= ViewConfig.QuestionTreeChars)
                {
                    return Title;
                }
                else
                {
                    return string.Format("{0}...", Title.Substring(0, ViewConfig.QuestionTreeChars));
                }
            }
            return "";
        }
        /// <summary>
        /// 参考答案
        /// </summary>
        public AnswerOption Answer
        {
            // The AnswerOption is built on first read from the current ID, so ID should be set
            // before anything touches Answer; GetAnswerHTML and GetCommonField both read it.
            get
            {
                if (_answer == null)
                {
                    _answer = new AnswerOption(ID, "");
                }
                return _answer;
            }
            // The assigned value replaces the stored one outright, so assigning null makes the
            // next read build a fresh AnswerOption from the current ID.
            set
            {
                if (_answer == null)
                {
                    _answer = new AnswerOption(ID, "");
                }
                _answer = value;
            }
        }
        /// <summary>
        /// 题型
        /// </summary>
        public string STLX
        {
            get { return _stlx; }
            set { _stlx = value; }
        }
        /// <summary>
        /// 总控高
        /// </summary>
        public string ZKG
        {
            get { return _zkg; }
            set { _zkg = value; }
        }
        /// <summary>
        /// 问题类型
        /// </summary>
        public string QuestionType
        {
            get { return _questiontype; }
            set { _questiontype = value; }
        }
        #endregion
    }
}
