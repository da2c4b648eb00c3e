/*
 * Holds the answer part of a parsed examination. It has one lazily created region per answer type,
 * each pointing back to its Answer, plus AnswerRegions, which lists the regions in the order the
 * parser met their headings. Each region collects AnswerOption units. CreateUnit starts a unit
 * from a paragraph, and AddToTitleParagraphs appends the following paragraphs to the latest unit.
 * CreateBusinessData later turns each unit into OptionHTML. Fill and explain regions render
 * paragraph content through the Examination reached by the Parent chain, while select regions copy
 * the option text.
 */
using System;
using System.Collections.Generic;
using Novacode;
using System.Xml.Linq;

namespace NORNELOR.WordImport.DocParse.Entities
{
    public class Answer
    {
        /// <summary>
        /// The Examination this answer belongs to. AnswerOption.getFillAnswer reaches it through
        /// option, region and Answer, so it must be assigned before fill or explain data is built.
        /// </summary>
        private Examination _parent;

        public Examination Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        private string _title = "试题答案";

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        private AnswerExplainRegion _answerExplainRegion;

        /// <summary>
        /// The first read creates the region and points its Parent at this Answer, and later reads
        /// return that same instance. The other region getters below work the same way. A region
        /// given through the setter keeps whatever Parent it already had.
        /// </summary>
        public AnswerExplainRegion AnswerExplainRegion
        {
            get
            {
                if (_answerExplainRegion == null)
                {
                    _answerExplainRegion = new AnswerExplainRegion();
                    _answerExplainRegion.Parent = this;
                }
                return _answerExplainRegion;
            }
            set { _answerExplainRegion = value; }
        }

        private AnswerFillRegion _answerFillRegion;

        public AnswerFillRegion AnswerFillRegion
        {
            get
            {
                if (_answerFillRegion == null)
                {
                    _answerFillRegion = new AnswerFillRegion();
                    _answerFillRegion.Parent = this;
                }
                return _answerFillRegion;
            }
            set { _answerFillRegion = value; }
        }

        private AnswerMultiSelectRegion _answerMultiSelectRegion;

        public AnswerMultiSelectRegion AnswerMultiSelectRegion
        {
            get
            {
                if (_answerMultiSelectRegion == null)
                {
                    _answerMultiSelectRegion = new AnswerMultiSelectRegion();
                    _answerMultiSelectRegion.Parent = this;
                }
                return _answerMultiSelectRegion;
            }
            set { _answerMultiSelectRegion = value; }
        }

        private AnswerSelectRegion _answerSelectRegion;

        public AnswerSelectRegion AnswerSelectRegion
        {
            get
            {
                if (_answerSelectRegion == null)
                {
                    _answerSelectRegion = new AnswerSelectRegion();
                    _answerSelectRegion.Parent = this;
                }
                return _answerSelectRegion;
            }
            set { _answerSelectRegion = value; }
        }

        private AnswerJudgeRegion _answerJudgeRegion;

        public AnswerJudgeRegion AnswerJudgeRegion
        {
            get
            {
                if (_answerJudgeRegion == null)
                {
                    _answerJudgeRegion = new AnswerJudgeRegion();
                    _answerJudgeRegion.Parent = this;
                }
                return _answerJudgeRegion;
            }
            set { _answerJudgeRegion = value; }
        }

        private AnswerComplexRegion _answerComplexRegion;

        public AnswerComplexRegion AnswerComplexRegion
        {
            get
            {
                if (_answerComplexRegion == null)
                {
                    _answerComplexRegion = new AnswerComplexRegion();
                    _answerComplexRegion.Parent = this;
                }
                return _answerComplexRegion;
            }
            set { _answerComplexRegion = value; }
        }

        private IList<AnswerAbstractRegion> _answerRegions;

        /// <summary>
        /// ExaminationParser adds the instance from the matching lazy getter, so an entry here and
        /// that getter refer to the same object.
        /// </summary>
        public IList<AnswerAbstractRegion> AnswerRegions
        {
            get {
                if (_answerRegions == null)
                {
                    _answerRegions = new List<AnswerAbstractRegion>();
                }
                return _answerRegions; }
            set { _answerRegions = value; }
        }

        public string SearchedKey
        {
            get;set;
        }
    }

    /// <summary>
    /// 解答题区域
    /// </summary>
    public class AnswerExplainRegion : AnswerAbstractRegion
    {
        /// <summary>
        /// Each answer region constructor shown sets its own SearchKey text, which the base class
        /// keeps.
        /// </summary>
        public AnswerExplainRegion()
        {
            SearchKey = "简答题";
        }

        /// <summary>
        /// 创建答案试题解析数据
        /// </summary>
        public override void CreateBusinessData()
        {
            // OptionHTML is cleared first for each option, so a second call rebuilds it instead of
            // appending to the first run's output.
            foreach (AnswerOption ao in AnswerOptions)
            {
                ao.OptionHTML = "";
                // isStart goes by ref through every paragraph of one option, so a change
                // CombineTextAndImage makes is seen by the next paragraph. It is reset for the
                // next option.
                bool isStart = false;
                foreach (Paragraph pp in ao.ContentParagraghs)
                {
                    // getFillAnswer appends this paragraph's rendering straight into the option's
                    // _optionHTML field, then a <br/> is added after it.
                    ao.getFillAnswer(pp.Xml, ref isStart);
                    ao.OptionHTML += "<br/>";
                }
                // Cuts only the separator after the last paragraph. For example, contents "A" and
                // "B" give "A<br/>B<br/>", and cutting at the last "<br/>" leaves "A<br/>B". With
                // no paragraphs, OptionHTML stays "" and pos is -1.
                int pos = ao.OptionHTML.LastIndexOf("<br/>");
                if (pos > -1)
                {
                    ao.OptionHTML = ao.OptionHTML.Substring(0, pos);
                }
            }
        }

        public override void CreateUnit(Paragraph currentParagraph, string id, string title)
        {
            // Starts a new unit with this paragraph as its first content and makes it current.
            // Paragraphs that follow go to it through AddToTitleParagraphs until the next
            // CreateUnit.
            _currentAnswer = new AnswerOption(id, title);
            _currentAnswer.ContentParagraghs.Add(currentParagraph);
            _currentAnswer.Parent = this;
            AnswerOptions.Add(_currentAnswer);
        }

        public override void AddToTitleParagraphs(Paragraph currentParagraph)
        {
            // Adds to the current unit, so at least one CreateUnit call must come first.
            _currentAnswer.ContentParagraghs.Add(currentParagraph);
        }

        public override void AddToSubQuestionParagraphs(Paragraph currentparagraph)
        {
            // Sub-question paragraphs go to SubParagraghs, apart from ContentParagraghs, so
            // CreateBusinessData in this class does not render them.
            this._currentAnswer.SubParagraghs.Add(currentparagraph);
        }
    }
    /// <summary>
    /// 填空题区域
    /// </summary>
    public class AnswerFillRegion : AnswerAbstractRegion
    {
        public AnswerFillRegion()
        {
            SearchKey = "填空题";
        }
        /// <summary>
        /// 创建答案试题解析数据
        /// </summary>
        public override void CreateBusinessData()
        {
            // Uses the same rendering as the explain region: each content paragraph is rendered,
            // the paragraphs are joined with <br/>, and the trailing separator is cut.
            foreach (AnswerOption ao in AnswerOptions)
            {
                ao.OptionHTML = "";
                bool isStart = false;
                foreach (Paragraph pp in ao.ContentParagraghs)
                {
                    ao.getFillAnswer(pp.Xml, ref isStart);
                    ao.OptionHTML += "<br/>";
                }
                int pos = ao.OptionHTML.LastIndexOf("<br/>");
                if (pos > -1)
                {
                    ao.OptionHTML = ao.OptionHTML.Substring(0, pos);
                }
            }
        }

        public override void CreateUnit(Paragraph currentParagraph, string id, string title)
        {
            _currentAnswer = new AnswerOption(id, title);
            _currentAnswer.ContentParagraghs.Add(currentParagraph);
            _currentAnswer.Parent = this;
            AnswerOptions.Add(_currentAnswer);
        }

        public override void AddToTitleParagraphs(Paragraph currentParagraph)
        {
            _currentAnswer.ContentParagraghs.Add(currentParagraph);
        }
    }

    /// <summary>
    /// 多选答案区域
    /// </summary>
    public class AnswerMultiSelectRegion : AnswerAbstractRegion
    {
        public AnswerMultiSelectRegion()
        {
            SearchKey = "多选题";
        }

        /// <summary>
        /// 创建答案试题解析数据
        /// </summary>
        public override void CreateBusinessData()
        {
            // Select answers take no paragraph content. OptionHTML becomes the option text passed
            // as title to CreateUnit.
            foreach (AnswerOption ao in AnswerOptions)
            {
                ao.OptionHTML = ao.Option;
            }
        }

        public override void CreateUnit(Paragraph currentParagraph, string id, string title)
        {
            _currentAnswer = new AnswerOption(id, title);
            _currentAnswer.ContentParagraghs.Add(currentParagraph);
            _currentAnswer.Parent = this;
            AnswerOptions.Add(_currentAnswer);
        }

        public override void AddToTitleParagraphs(Paragraph currentParagraph)
        {
            _currentAnswer.ContentParagraghs.Add(currentParagraph);
        }

    }

    /// <summary>
    /// 答案选项
    /// </summary>
    public class AnswerOption
    {
        private AnswerAbstractRegion _parent;

        public AnswerAbstractRegion Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
        public List<AnswerOption> ChildOptions { get; set; }
        public string Option { get; set; }
        /// <summary>
        /// getFillAnswer passes this field by ref, so the renderer appends to it directly without
        /// going through the OptionHTML setter.
        /// </summary>
        private string _optionHTML = "";

        public string OptionHTML
        {
            get { return _optionHTML; }
            set { _optionHTML = value; }
        }

        private IList<Paragraph> _contentParagraghs;
        public IList<Paragraph> ContentParagraghs
        {
            get
            {
                if (_contentParagraghs == null)
                {
                    _contentParagraghs = new List<Paragraph>();
                }
                return _contentParagraghs;
            }
            set { _contentParagraghs = value; }
        }

        private IList<Paragraph> _subParagraghs;
        public IList<Paragraph> SubParagraghs
        {
            get
            {
                if (_subParagraghs == null)
                {
                    _subParagraghs = new List<Paragraph>();
                }
                return _subParagraghs;
            }
            set { _subParagraghs = value; }
        }

        public string QuestionID { get; set; }
        
        /// <summary>
        /// CreateUnit fills questionID and option from its id and title arguments.
        /// </summary>
        public AnswerOption(string questionID, string option)
        {
            this.QuestionID = questionID;
            this.Option = option;
        }

        
        /// <summary>
        /// Walks from the region to its Parent (the Answer, when set by Answer's getters) and then
        /// to that Answer's Examination, which renders the XML into _optionHTML. Each link of
        /// Parent.Parent.Parent must be set before this runs.
        /// </summary>
        internal void getFillAnswer(XElement xml, ref bool isStart)
        {
            this.Parent.Parent.Parent.CombineTextAndImage(xml, ref _optionHTML, ref isStart);
        }

        public string ParentID { get; set; }
    }

    /// <summary>
    /// 单选区域
    /// </summary>
    public class AnswerSelectRegion : AnswerAbstractRegion
    {
        public AnswerSelectRegion()
        {
            SearchKey = "单选题";
        }
        /// <summary>
        /// 创建答案试题解析数据
        /// </summary>
        public override void CreateBusinessData()
        {
            // Same as the multi-select region: the option text becomes OptionHTML unchanged.
            foreach (AnswerOption ao in AnswerOptions)
            {
                ao.OptionHTML = ao.Option;
            }
        }

        public override void CreateUnit(Paragraph currentParagraph, string id, string title)
        {
            _currentAnswer = new AnswerOption(id, title);
            _currentAnswer.ContentParagraghs.Add(currentParagraph);
            _currentAnswer.Parent = this;
            AnswerOptions.Add(_currentAnswer);
        }

        public override void AddToTitleParagraphs(Paragraph currentParagraph)
        {
            _currentAnswer.ContentParagraghs.Add(currentParagraph);
        }
    }

}
