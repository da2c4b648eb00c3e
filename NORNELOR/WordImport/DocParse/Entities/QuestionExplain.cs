/*
 * Represents an explanation-type question and splits its option paragraph into sub-questions.
 * GetQuestionExplainSub has the grandparent object turn a paragraph's XML into one HTML string.
 * getOptionsMarkups then finds where each ID from the parent QuestionExplainRegion's SubIDList
 * appears, and createSubQuestion cuts the text between consecutive positions into sub-question
 * titles. Parent must be a QuestionExplainRegion. _currentCreateSubIndex carries over between
 * calls, so each paragraph resumes the search after the last ID found.
 */
using System;
using System.Collections.Generic;
using Novacode;
using System.Xml.Linq;

namespace NORNELOR.WordImport.DocParse.Entities
{
    /// <summary>
    /// 题型解释。无填空题，选做题目等的属性
    /// </summary>
    public class QuestionExplain : QuestionAbstract
    {
        /// <summary>
        /// Created empty on first read, so callers can add items without a null check.
        /// </summary>
        private IList<QuestionExplainSub> _subQuestions;
        public IList<QuestionExplainSub> SubQuestions
        {
            get
            {
                if (_subQuestions == null)
                {
                    _subQuestions = new List<QuestionExplainSub>();
                }
                return _subQuestions;
            }
            set
            { _subQuestions = value; }
        }

        private IList<Paragraph> _optionParagraghs;
        public IList<Paragraph> OptionParagraghs
        {
            get
            {
                if (_optionParagraghs == null)
                {
                    _optionParagraghs = new List<Paragraph>();
                }
                return _optionParagraghs;
            }
            set
            {
                _optionParagraghs = value;
            }
        }
        internal void GetQuestionExplainSub(XElement xElement, ref bool isstartoption)
        {
            string _optionhtml = string.Empty;
            this.Parent.Parent.CombineTextAndImage(xElement, ref _optionhtml, ref isstartoption);
            createSubQuestion(_optionhtml, this.getOptionsMarkups(_optionhtml));
        }
        public QuestionExplain()
        {
            // These codes are copied into the stlx and zkg columns when the question is uploaded.
            STLX = "05";
            ZKG = "02";//简答题向上传中添加答案
        }

        private void createSubQuestion(string optionhtml, IList<MarkupPosition> markups)
        {
            for (int i = 0; i < markups.Count; i++)
            {
                if (!string.IsNullOrEmpty(markups[i].ID))
                {
                    QuestionExplainSub sub = new QuestionExplainSub();
                    sub.ID = markups[i].ID;
                    // Each title runs from just past its ID to just before the next ID. For
                    // example, an ID at 0 gives StartIndex 3 and the next ID at 20 gives 23, so
                    // Substring(3, 23 - 3 - 3 = 17) takes characters 3 to 19. The ID-less end
                    // marker is never a title itself, but it supplies the end of the last title.
                    sub.Title = optionhtml.Substring(markups[i].StartIndex, markups[i + 1].StartIndex - markups[i].StartIndex - 3);
                    this.SubQuestions.Add(sub);
                }
            }
        }

        private int _currentCreateSubIndex = 0;
        private IList<MarkupPosition> getOptionsMarkups(string optionhtml)
        {
            IList<MarkupPosition> _markups = new List<MarkupPosition>();
            int _startIndex = _currentCreateSubIndex;
            QuestionExplainRegion _region = (QuestionExplainRegion)this.Parent;
            for (int i = _startIndex; i < _region.MaxSubs; i++)
            {
                string _option = getSubQuestionId(i);
                int _index = optionhtml.IndexOf(string.Format("{0}", _option));

                if (_index > -1)
                {
                    _markups.Add(new MarkupPosition { ID = _option, StartIndex = _index + 3 });//本选项开始位置，减去自由构成长度.*#为3个字符长度。加上到达下个选项的偏移长度
                    // Advances the start so the next paragraph does not look again for IDs already
                    // found.
                    _currentCreateSubIndex = i + 1;
                }
            }

            if (!string.IsNullOrEmpty(optionhtml))
            //没有截取到空则追加文尾位置
            {
                _markups.Add(new MarkupPosition { StartIndex = optionhtml.Length + 3 });//本选项开始位置，减去自由构成长度.*#为3个字符长度。加上到达下个选项的偏移长度
            }

            return _markups;
        }

        private string getSubQuestionId(int index)
        {
            // Indexes past the end of SubIDList yield X.
            IList<string> _subs = ((QuestionExplainRegion)this.Parent).SubIDList;
            if (index < _subs.Count)
            {
                return _subs[index];
            }
            else
                return "X";
        }
    }
}
