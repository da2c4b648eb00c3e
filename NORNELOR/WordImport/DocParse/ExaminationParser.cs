/*
 * Parses a Word document's paragraphs into an Examination using two heading levels. Start drives
 * start1LevelParse, which looks for question-section or answer-section headings.
 * questionRegionParse and answerRegionParse then look for type headings and hand off to the
 * matching region's StartParser. All levels share one cursor, _rowIndex, which is passed by ref to
 * the region parsers, and the paragraph list read in the constructor. After parsing, Start closes
 * the last question region at the final paragraph and, if a section heading was found, calls
 * Examination.CreateBusinessData.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using NORNELOR.WordImport.Config;
using NORNELOR.Utils;
using NORNELOR.WordImport.DocParse.Entities;
using Novacode;

namespace NORNELOR.WordImport.DocParse
{
    public class ExaminationParser
    {
        #region 变量定义
        private KeysFinder _keysFinder = null;

        public KeysFinder Finder
        {
            get { return _keysFinder; }
            set { _keysFinder = value; }
        }
        /// <summary>
        /// Set from finder.SearchKey.Markup, and every question region receives this same object as
        /// its Markup.Template.
        /// </summary>
        private MarkupTemplate _template;

        public MarkupTemplate Template
        {
            get { return _template; }
            set { _template = value; }
        }

        private DocX _docx = null;

        public DocX Docx
        {
            get { return _docx; }
            set { _docx = value; }
        }


        public Examination Examination
        {
            get;
            set;
        }

        /// <summary>
        /// Read once in the constructor, and every parse level indexes into it with _rowIndex.
        /// </summary>
        private ReadOnlyCollection<Paragraph> _paragraphs;

        /// <summary>
        /// The one cursor shared by all parse levels. Region parsers get it by ref, so when control
        /// returns here it already points past the rows they consumed.
        /// </summary>
        private int _rowIndex = 0;

        /// <summary>
        /// Set on the first section heading match, in the same branch that creates Examination, so
        /// Examination exists whenever Start sees this flag as true.
        /// </summary>
        private bool _matched1Level = false;
        #endregion

        #region ExaminationParser


        /// <summary>
        /// finder.SearchKey must have Markup and a current title mode configured. Setting
        /// TitleSplitChar changes the template object that the SearchKey itself holds.
        /// </summary>
        public ExaminationParser(DocX Docx, KeysFinder finder)
        {
            this.Docx = Docx;
            Finder = finder;
            Template = finder.SearchKey.Markup;
            _paragraphs = this.Docx.Paragraphs;
            Template.TitleSplitChar = finder.SearchKey.TitleTypeConfig.CurrentTitleMode.SplitMarkup;
        }
        #endregion


        #region 开始解析
        /// <summary>
        /// Runs the whole parse, then marks the document's last paragraph as the end of the last
        /// question region, whose last question nothing else closes.
        /// </summary>
        public void Start()
        {
            start1LevelParse(null); //解析

            if (Examination != null && Examination.QuestionRegions.Count > 0)
            {
                AbstractRegion region = Examination.QuestionRegions[Examination.QuestionRegions.Count - 1];
                // Only the last question region gets the last paragraph as its end markup; an
                // empty document would make the index -1, but the guard above needs at least one
                // region, which needs at least one paragraph.
                region.Markup.AddEndMarkup(_paragraphs[_paragraphs.Count - 1]); //试题结束段落记录
            }

            if (_matched1Level)
            {
                Examination.CreateBusinessData();
            }
        }
        #endregion

        #region 一级匹配

        /// <summary>
        /// Scans rows until a section heading matches, then hands the cursor to the question or
        /// answer parser. A non-null matchLevel1 is used instead of searching the row's text.
        /// Find1LevelFrom removes a type once it matches, so each section type opens at most once
        /// per KeysFinder.
        /// </summary>
        private void start1LevelParse(FindMatch matchLevel1)
        {
            while (true)
            {
                if (_rowIndex >= _paragraphs.Count)
                {
                    return;
                }
                string current = _paragraphs[_rowIndex].Text;
                FindMatch fMatched = matchLevel1 == null ? Finder.Find1LevelFrom(current) : matchLevel1;
                if (fMatched != null)
                {
                    _matched1Level = true;
                    // Examination is created on the first matched heading, bound to the document
                    // and its images, and kept for any later section.
                    if (Examination == null)
                    {
                        Examination = new Examination();
                        Examination.DocX = Docx;
                        Examination.Images = Docx.Images;
                    }
                    if (fMatched.MarkType == typeof(QuestionAbstractRegion))
                    {
                        // Steps past the heading row before the type-level scan. The continue
                        // skips the increment below, because the nested parse has already moved
                        // _rowIndex.
                        _rowIndex++;
                        questionRegionParse(null);
                        continue;
                    }
                    else if (fMatched.MarkType == typeof(AnswerAbstractRegion))
                    {
                        _rowIndex++;
                        answerRegionParse(null);
                        continue;
                    }
                }
                // Rows that match no section heading are skipped.
                _rowIndex++;
            }
        }
        #endregion

        #region 试题-二级匹配

        /// <summary>
        /// Looks for question-type headings. A passed-in match stands for the current row once and
        /// is then cleared, so later rows are searched normally. The loop returns only when the
        /// rows run out, and each region parser it calls also receives this method and
        /// start1LevelParse as callbacks.
        /// </summary>
        private void questionRegionParse(FindMatch matchLevel2)
        {
            while (true)
            {
                if (_rowIndex >= _paragraphs.Count)
                {
                    return;
                }
                string current = _paragraphs[_rowIndex].Text;
                FindMatch fMatched = matchLevel2 == null ? Finder.FindQuestion2LevelFrom(current) : matchLevel2;
                if (fMatched != null)
                {
                    matchLevel2 = null;
                    _rowIndex++;
                    if (fMatched.MarkType.Equals(typeof(QuestionSelectRegion)))
                    {
                        questionSelectParse();
                    }
                    else if (fMatched.MarkType.Equals(typeof(QuestionFillRegion)))
                    {
                        questionFillParse();
                    }
                    else if (fMatched.MarkType.Equals(typeof(QuestionExplainRegion)))
                    {
                        questionExplainParse();
                    }
                    else if (fMatched.MarkType.Equals(typeof(QuestionJudgeRegion)))
                    {
                        questionJudgeParse();
                    }
                    else if (fMatched.MarkType.Equals(typeof(QuestionMultiSelectRegion)))
                    {
                        questionMultiSelectParse();
                    }
                    else if (fMatched.MarkType.Equals(typeof(QuestionComplexRegion)))
                    {
                        questionComplexParse();
                    }
                }
                _rowIndex++;
            }
        }
        #endregion

        #region 试题—二级子题

        /// <summary>
        /// Adds the explain region to QuestionRegions, so regions are listed in heading order, then
        /// configures it and lets it parse from the shared cursor. Sub-questions use the
        /// Num1AndBracket style, up to 4. SubIDList is built from MaxSubs, so MaxSubs must be set
        /// first.
        /// </summary>
        private void questionExplainParse()
        {
            Examination.QuestionRegions.Add(Examination.QuestionExplainRegion); //新建现有题型
            Examination.QuestionExplainRegion.Markup.Template = Template;
            Examination.QuestionExplainRegion.SubType = OptionType.Num1AndBracket;
            Examination.QuestionExplainRegion.MaxSubs = 4;
            Examination.QuestionExplainRegion.SubIDList = SelectOptionType.GetNum1AndBracket(Examination.QuestionExplainRegion.MaxSubs);
            Examination.QuestionExplainRegion.StartParser(_paragraphs, ref _rowIndex, questionRegionParse,start1LevelParse, Finder);
        }

        /// <summary>
        /// Fill and judge regions receive only the template, with no ID lists.
        /// </summary>
        private void questionFillParse()
        {
            Examination.QuestionRegions.Add(Examination.QuestionFillRegion); //新建现有题型
            Examination.QuestionFillRegion.Markup.Template = Template;

            Examination.QuestionFillRegion.StartParser(_paragraphs, ref _rowIndex, questionRegionParse, start1LevelParse, Finder);
        }

        /// <summary>
        /// Option labels follow the configured option style, up to 6. GetAllOptions is given
        /// MaxOptions, so the list is built after MaxOptions is set.
        /// </summary>
        private void questionSelectParse()
        {
            Examination.QuestionRegions.Add(Examination.QuestionSelectRegion); //新建选择
            Examination.QuestionSelectRegion.Markup.Template = Template;
            Examination.QuestionSelectRegion.OptionType = Finder.SearchKey.SelectOptionConfig.Current.Type;
            Examination.QuestionSelectRegion.MaxOptions = 6;
            Examination.QuestionSelectRegion.OptionIDList = SelectOptionType.GetAllOptions(Examination.QuestionSelectRegion.OptionType, Examination.QuestionSelectRegion.MaxOptions);
            Examination.QuestionSelectRegion.StartParser(_paragraphs, ref _rowIndex, questionRegionParse, start1LevelParse, Finder);
        }


        private void questionJudgeParse()
        {
            Examination.QuestionRegions.Add(Examination.QuestionJudgeRegion);//新建判断
            Examination.QuestionJudgeRegion.Markup.Template = Template;
            Examination.QuestionJudgeRegion.StartParser(_paragraphs, ref _rowIndex, questionRegionParse, start1LevelParse, Finder);
        }


        private void questionMultiSelectParse()
        {
            Examination.QuestionRegions.Add(Examination.QuestionMultiSelectRegion); //新建现有题型

            Examination.QuestionMultiSelectRegion.Markup.Template = Template;
            Examination.QuestionMultiSelectRegion.OptionType = Finder.SearchKey.SelectOptionConfig.Current.Type;
            // Multi-select questions allow up to 8 option labels.
            Examination.QuestionMultiSelectRegion.MaxOptions = 8;
            Examination.QuestionMultiSelectRegion.OptionIDList = SelectOptionType.GetAllOptions(Examination.QuestionMultiSelectRegion.OptionType, Examination.QuestionMultiSelectRegion.MaxOptions);

            Examination.QuestionMultiSelectRegion.StartParser(_paragraphs, ref _rowIndex, questionRegionParse, start1LevelParse, Finder);
        }

        /// <summary>
        /// Complex questions carry both sub-questions (up to 4, Num1AndBracket) and options.
        /// OptionIDList is built for MaxMutlityOptions (6), not MaxOptions (4), so it holds labels
        /// for the larger count.
        /// </summary>
        private void questionComplexParse()
        {
            Examination.QuestionRegions.Add(Examination.QuestionComplexRegion); //新建复合题

            Examination.QuestionComplexRegion.Markup.Template = Template;
            Examination.QuestionComplexRegion.SubType = OptionType.Num1AndBracket;
            Examination.QuestionComplexRegion.MaxSubs = 4;
            Examination.QuestionComplexRegion.SubIDList = SelectOptionType.GetNum1AndBracket(Examination.QuestionComplexRegion.MaxSubs);
            Examination.QuestionComplexRegion.OptionType = Finder.SearchKey.SelectOptionConfig.Current.Type;
            Examination.QuestionComplexRegion.MaxOptions = 4;
            Examination.QuestionComplexRegion.MaxMutlityOptions = 6;
            Examination.QuestionComplexRegion.OptionIDList = SelectOptionType.GetAllOptions(Examination.QuestionComplexRegion.OptionType, Examination.QuestionComplexRegion.MaxMutlityOptions);
            Examination.QuestionComplexRegion.StartParser(_paragraphs, ref _rowIndex, questionRegionParse, start1LevelParse, Finder);
        }
        #endregion

        #region 答案解析—二级匹配

        /// <summary>
        /// Does the same scan as questionRegionParse, but over the answer-type heading table.
        /// Answer regions are dispatched without a template or ID lists.
        /// </summary>
        private void answerRegionParse(FindMatch matchLevel2)
        {
            while (true)
            {
                if (_rowIndex >= _paragraphs.Count)
                {
                    return;
                }
                string current = _paragraphs[_rowIndex].Text;
                FindMatch fMatched = matchLevel2 == null ? Finder.FindAnswer2LevelFrom(current) : matchLevel2;
                if (fMatched != null)
                {
                    matchLevel2 = null;
                    _rowIndex++;
                    if (fMatched.MarkType.Equals(typeof(AnswerSelectRegion)))
                    {
                        answerSelectParse();
                    }
                    else if (fMatched.MarkType.Equals(typeof(AnswerFillRegion)))
                    {
                        answerFillParse();
                    }
                    else if (fMatched.MarkType.Equals(typeof(AnswerExplainRegion)))
                    {
                        answerExplainParse();
                    }
                    else if (fMatched.MarkType.Equals(typeof(AnswerMultiSelectRegion)))
                    {
                        answerMultilySelectParse();
                    }
                    else if (fMatched.MarkType.Equals(typeof(AnswerJudgeRegion)))
                    {
                        answerJudgeParse();
                    }
                    else if (fMatched.MarkType.Equals(typeof(AnswerComplexRegion)))
                    {
                        answerComplexParse();
                    }
                }
                _rowIndex++;
            }
        }
        #endregion

        #region 答案-二级子题

        /// <summary>
        /// Each answer parser adds the Answer's lazily created region to AnswerRegions and parses
        /// from the shared cursor, passing answerRegionParse and start1LevelParse on as callbacks.
        /// </summary>
        private void answerExplainParse()
        {
            Examination.Answer.AnswerRegions.Add(Examination.Answer.AnswerExplainRegion); //新建现有题型
            Examination.Answer.AnswerExplainRegion.StartParser(_paragraphs,ref _rowIndex, answerRegionParse,start1LevelParse, Finder);
        }

        private void answerFillParse()
        {
            Examination.Answer.AnswerRegions.Add(Examination.Answer.AnswerFillRegion); //新建现有题型
            Examination.Answer.AnswerFillRegion.StartParser(_paragraphs, ref _rowIndex, answerRegionParse,start1LevelParse, Finder);
        }

        private void answerSelectParse()
        {
            Examination.Answer.AnswerRegions.Add(Examination.Answer.AnswerSelectRegion); //新建选择
            Examination.Answer.AnswerSelectRegion.StartParser(_paragraphs, ref _rowIndex, answerRegionParse,start1LevelParse, Finder);
        }


        private void answerMultilySelectParse()
        {
            Examination.Answer.AnswerRegions.Add(Examination.Answer.AnswerMultiSelectRegion); //新建现有题型
            Examination.Answer.AnswerMultiSelectRegion.StartParser(_paragraphs, ref _rowIndex, answerRegionParse,start1LevelParse, Finder);
        }

        private void answerJudgeParse()
        {
            Examination.Answer.AnswerRegions.Add(Examination.Answer.AnswerJudgeRegion); //新建判断
            Examination.Answer.AnswerJudgeRegion.StartParser(_paragraphs, ref _rowIndex, answerRegionParse,start1LevelParse, Finder);
        }

        private void answerComplexParse()
        {
            Examination.Answer.AnswerRegions.Add(Examination.Answer.AnswerComplexRegion); //新建复合题
            Examination.Answer.AnswerComplexRegion.StartParser(_paragraphs,ref _rowIndex, answerRegionParse,start1LevelParse, Finder);
        }
        #endregion
    }
}
