/*
 * Base class for regions that walk Word paragraphs and sort them into question or answer units.
 * StartParser reads paragraphs from rowIndex onward. A numbered line starts a new unit through
 * CreateUnit, and a level-2 or level-1 heading is handed to the caller's delegates. Any other line
 * is routed by the current inside-region state to one of the AddTo methods. Subclasses supply
 * CreateUnit and AddToTitleParagraphs and may override the sub-option, Find and AddTo hooks, which
 * do nothing here.
 */
using System.Collections.Generic;

using Novacode;

namespace NORNELOR.WordImport.DocParse.Entities
{
    public abstract class AbstractRegion
    {
        private MarkupManager _markup;

        #region 配置信息
        /// <summary>
        /// Tells which part of the current unit later plain paragraphs belong to. It survives
        /// between StartParser calls on the same instance and becomes Title whenever a new unit is
        /// created.
        /// </summary>
        private QuestionInsideRegion _prevType = QuestionInsideRegion.unknown;
        
        public MarkupManager Markup
        {
            // Creates a manager on first read when none has been assigned.
            get
            {
                if (_markup == null)
                {
                    _markup = new MarkupManager();
                }
                return _markup;
            }
            set { _markup = value; }
        }
        #endregion

         #region 处理函数块

        public abstract void CreateUnit(Paragraph currentParagraph, string id, string title);
        public abstract void AddToTitleParagraphs(Paragraph currentParagraph);

        /// <summary>
        /// Returning true makes StartParser skip numbered-unit detection for the row and send it
        /// down the general path, where ParseSubOption can claim it.
        /// </summary>
        public virtual bool FindSubOption(string currentRow, KeysFinder finder)
        {
            return false;
        }
        public virtual void ParseSubOption(Paragraph currentParagraph, string currentText,ref QuestionInsideRegion prevType, ref bool isfindoption, KeysFinder finder)
        {
        }
        //处理2级标题的delegate
        public delegate void DLParser2Level(FindMatch matchLevel2);
        //处理1级标题的delegate
        public delegate void DLParser1Level(FindMatch matchLevel1);

        /// <summary>
        /// 匹配标记区域开始
        /// </summary>
        /// <param name="paras">要分析的段落列表</param>
        /// <param name="rowIndex">要分析的段落索引</param>
        /// <param name="prevAction">delegate匹配到2级标题后执行的方法</param>
        /// <param name="firstAction">delegate匹配到1级标题后执行的方法</param>
        /// <param name="finder">标题匹配规则</param>
        public void StartParser(IList<Paragraph> paras, ref int rowIndex, DLParser2Level prevAction, DLParser1Level firstAction, KeysFinder finder)
        {
            Config.TitleType titleType = finder.SearchKey.TitleTypeConfig.CurrentTitleMode;
            FindMatch match = null;
            FindMatch match1 = null;
            // True only when the direct base type is QuestionAbstractRegion. Any other region, a
            // deeper subclass included, is treated as an answer region when choosing finders and
            // mark kinds.
            bool isQuestionRegion = this.GetType().BaseType.Equals(typeof(QuestionAbstractRegion));

            // The loop leaves only by returning once rowIndex reaches paras.Count. Because
            // rowIndex is passed by reference, the caller sees where parsing stopped.
            while (true)
            {
                if (rowIndex >= paras.Count) //未匹配到，直接返回，对文档的结构化没有收获。
                {
                    return;
                }

                Paragraph tmpParagraph = paras[rowIndex];

                string tmpstr = tmpParagraph.Text.Trim();

                // Position of the title split mark. Only a mark after the first character and
                // before KeysFinder.SearchChars counts as a numbered prefix.
                int index = tmpstr.IndexOf(titleType.SplitMarkup);
                
                bool isfindoption = false;

                if (index > 0 && index < KeysFinder.SearchChars)
                {
                    if (!(isfindoption = FindSubOption(tmpstr,finder)))
                    {
                        // Example with a split mark of '.': "(12).Area" gives index 4 and number
                        // "(12)", cleaned to "12". That yields titlelen 9 - 4 - 1 = 4 and title
                        // "Area". A one-character number is not cleaned, so "(" stays as it is and
                        // fails to parse.
                        string number = tmpstr.Substring(0, index);
                        if (number.Length > 1)
                        {
                            number = number.Replace("（", "");
                            number = number.Replace("(", "");
                            number = number.Replace("）", "");
                            number = number.Replace(")", "");
                        }

                        // If only brackets preceded the mark, number is empty and the row is
                        // skipped without being stored anywhere.
                        if (!string.IsNullOrEmpty(number))
                        {
                            int tmpID = 0;
                            if (int.TryParse(number, out tmpID))
                            {
                                if (tmpstr.Length >= index + 1)
                                {
                                    int titlelen = tmpstr.Length - index - 1;
                                    string title = titlelen.Equals(0) ? "" : tmpstr.Substring(index + 1, titlelen);

                                    // The unit is created before the marks are written. Then the
                                    // previous paragraph gets an end mark, and this one gets a
                                    // start mark at the split position, typed by region kind.
                                    CreateUnit(tmpParagraph, number, title);

                                    Markup.AddEndMarkup(paras[rowIndex - 1]);
                                    Markup.AddStartMarkup(tmpParagraph, index, isQuestionRegion ? Region.Question : Region.Answer);

                                    Markup.IsQuestionEnd = false;

                                    // Following plain paragraphs go to the new unit's title until
                                    // a Find hook changes this state.
                                    _prevType = QuestionInsideRegion.Title;
                                }
                            }
                            else
                            {
                                // A prefix that is not a number may still be a level-2 heading;
                                // otherwise the row is kept as title text of the current unit.
                                match = isQuestionRegion ? finder.FindQuestion2LevelFrom(tmpstr) : finder.FindAnswer2LevelFrom(tmpstr);
                                
                                if (match != null)
                                {
                                    Markup.AddEndMarkup(paras[rowIndex - 1]);
                                    prevAction(match);//没有找到就不会有结尾标记，最后一题也不会有结尾标记，用最后那个做题干知道的，结尾的标记需特殊处理
                                }
                                else
                                {
                                    AddToTitleParagraphs(tmpParagraph);//没有划分数字就给内容了
                                }
                            }
                        }
                        // Both numbered and non-number prefixed rows advance here and skip the
                        // heading checks below.
                        ++rowIndex;
                        continue;
                    }
                }

                // Rows without a valid prefix, and sub-option rows, are tested for a level-2
                // heading first and then for a level-1 heading.
                match = isQuestionRegion ? finder.FindQuestion2LevelFrom(tmpstr) : finder.FindAnswer2LevelFrom(tmpstr);
                if (match == null)//不是二级标题的，可能是一级的
                {
                    match1 = finder.Find1LevelFrom(tmpstr);
                    if (match1 == null)//不是一级的内容继续添加
                    {
                        // The state before the hooks is saved so that a change made by any hook
                        // can be detected.
                        QuestionInsideRegion tmpRegion = _prevType;
                        // Each hook may set _prevType and isfindoption. They run in this order, so
                        // a later hook can override the state an earlier one set for the same row.
                        ParseSubOption(tmpParagraph, tmpstr, ref _prevType, ref isfindoption, finder);
                        FindAnswer(tmpParagraph, tmpstr, ref _prevType, ref isfindoption);
                        FindAnswerDiscribe(tmpParagraph, tmpstr, ref _prevType, ref isfindoption);
                        FindImportant(tmpParagraph, tmpstr, ref _prevType, ref isfindoption);
                        FindKnowledgePoint(tmpParagraph, tmpstr, ref _prevType, ref isfindoption);
                        FindSectionDirectory(tmpParagraph, tmpstr, ref _prevType, ref isfindoption);
                        FindDifficulty(tmpParagraph, tmpstr, ref _prevType, ref isfindoption);
                        FindKnowledgePoint(tmpParagraph, tmpstr, ref _prevType, ref isfindoption);
                        FindSectionDirectory(tmpParagraph, tmpstr, ref _prevType, ref isfindoption);
                        // A state change closes the previous section by putting an end mark on the
                        // preceding paragraph.
                        if (!tmpRegion.Equals(_prevType))
                        {
                            Markup.AddEndMarkup(paras[rowIndex - 1]);
                        }

                        // The row is filed under the state the hooks left, so a row that starts a
                        // new section belongs to that section.
                        addToQuestionParagraphs(tmpParagraph, _prevType);
                    }
                    else
                    {
                        // The previous paragraph is closed before the delegate handles the level-1
                        // heading.
                        Markup.AddEndMarkup(paras[rowIndex - 1]);
                        firstAction(match1);//没有找到就不会有结尾标记，最后一题也不会有结尾标记，用最后那个做题干知道的，结尾的标记需特殊处理
                    }
                }
                else //是二级标题
                {
                    // The previous paragraph is closed before the delegate handles the level-2
                    // heading.
                    Markup.AddEndMarkup(paras[rowIndex - 1]);
                    prevAction(match);
                }
                ++rowIndex;
            }
        }
        #endregion

         #region 向题干(可能是答案)对应的段落添加段落
        /// <summary>
        /// Routes a paragraph by state. For Unknown, or any state not listed, the paragraph is
        /// dropped.
        /// </summary>
        private void addToQuestionParagraphs(Paragraph currentparagraph, QuestionInsideRegion prevType)
        {
            switch (prevType)
            {
                case QuestionInsideRegion.Title:
                    AddToTitleParagraphs(currentparagraph);
                    break;
                case QuestionInsideRegion.Options:
                    AddToOptionsParagraphs(currentparagraph);
                    break;
                case QuestionInsideRegion.SubQuestion:
                    AddToSubQuestionParagraphs(currentparagraph);
                    break;
                case QuestionInsideRegion.Important:
                    AddToImportantParagraphs(currentparagraph);
                    break;
                case QuestionInsideRegion.Difficulty:
                    AddToDifficultyParagraphs(currentparagraph);
                    break;
                case QuestionInsideRegion.Answer:
                    AddToAnswerParagraphs(currentparagraph);
                    break;
                case QuestionInsideRegion.AnswerDiscribe:
                    AddToAnswerDiscribeParagraphs(currentparagraph);
                    break;
                case QuestionInsideRegion.KnowledgePoint:
                    AddToKnowledgePointParagraphs(currentparagraph);
                    break;
                case QuestionInsideRegion.SectionDirectory:
                    AddToSectionDirectoryParagraphs(currentparagraph);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// These default hooks ignore the paragraph; subclasses override the ones their region kind
        /// uses.
        /// </summary>
        public virtual void AddToOptionsParagraphs(Paragraph currentparagraph) { }
        public virtual void AddToSubQuestionParagraphs(Paragraph currentparagraph) { }
        public virtual void AddToImportantParagraphs(Paragraph currentparagraph) { }
        public virtual void AddToDifficultyParagraphs(Paragraph currentparagraph) { }
        public virtual void AddToAnswerDiscribeParagraphs(Paragraph currentparagraph) { }
        public virtual void AddToAnswerParagraphs(Paragraph currentparagraph) { }
        public virtual void AddToKnowledgePointParagraphs(Paragraph currentparagraph) { }
        public virtual void AddToSectionDirectoryParagraphs(Paragraph currentparagraph) { }
        #endregion

         #region 匹配到特征性段落时的处理
        /// <summary>
        /// The detection hooks do nothing by default. An override that recognizes its section sets
        /// prevType, and StartParser then uses it both to route the row and to mark the section
        /// boundary.
        /// </summary>
        public virtual void FindAnswer(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfind)
        { }

        public virtual void FindAnswerDiscribe(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfind)
        { }

        public virtual void FindImportant(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfind)
        { }

        public virtual void FindDifficulty(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfind)
        { }

        public virtual void FindKnowledgePoint(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfind)
        { }

        public virtual void FindSectionDirectory(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfind)
        { }
        #endregion
    }
}
