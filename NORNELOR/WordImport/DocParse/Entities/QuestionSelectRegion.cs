/*
 * Collects single-choice questions while a document is scanned, and later turns their option
 * paragraphs into options. CreateUnit starts a QuestionSelect for each title and makes it the
 * current question, and AddToOptionsParagraphs attaches later paragraphs to it. ParseSubOption
 * marks the first option line and rewrites the separator after each option ID. After scanning,
 * CreateBusinessData parses each stored option paragraph, and GetQuestions lists one table row per
 * question. OptionIDList and MaxOptions must be set before parsing starts.
 */
using Novacode;
using System.Collections.Generic;
using System;
using System.Data;
using NORNELOR.WordImport.DocParse.Models;
using NORNELOR.WordImport.Config;

namespace NORNELOR.WordImport.DocParse.Entities
{
    public class QuestionSelectRegion : QuestionAbstractRegion
    {
        private OptionType _optionType;
        private int _maxOptions;
        private IList<string> _optionIDs;
        public QuestionSelectRegion()
        {
            this.QuestionType = "单选题";
        }
        public OptionType OptionType
        {
            get { return _optionType; }
            set { _optionType = value; }
        }
        public int MaxOptions
        {
            get { return _maxOptions; }
            set { _maxOptions = value; }
        }
        public IList<string> OptionIDList
        {
            get { return _optionIDs; }
            set { _optionIDs = value; }
        }
        /// <summary>
        /// TreeTitle joins the ID and the tree title with a dot, so ID 3 and abc give 3.abc; Tag
        /// keeps the bare ID.
        /// </summary>
        public override QuestionData GetQuestions()
        {
            QuestionData qd = new QuestionData();
            DataRow dr;
            foreach (QuestionSelect qst in Questions)
            {
                dr = qd.Tables[0].NewRow();
                dr["TreeTitle"] = string.Format("{0}.{1}", qst.ID, qst.TreeTitle);
                dr["Title"] = qst.Title;
                dr["QuestionType"] = "单选题";
                dr["Tag"] = qst.ID;
                qd.Tables[0].Rows.Add(dr);
            }
            return qd;
        }

        public override void CreateBusinessData()
        {
            bool _first_option = false;
            foreach (QuestionSelect qs in Questions)
            {
                // Reset for each question, so GetOption, which takes the flag by reference, starts
                // every question with its first option paragraph.
                _first_option = false;
                foreach (Paragraph _o in qs.OptionParagraghs)
                {
                    qs.GetOption(_o.Xml, ref _first_option);
                }
                qs.GetCommonField();
            }
        }

        /// <summary>
        /// Only the first character is compared, so currentRow must be non-empty, and an option ID
        /// longer than one character never matches.
        /// </summary>
        public override bool FindSubOption(string currentRow, KeysFinder finder)
        {
            string _firstChar = currentRow.Substring(0, 1);
            foreach (string _i in OptionIDList)
            {
                if (_firstChar.Contains(_i))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 选择题，选项解析形式A.this option。
        /// O1：选项，选择题必须匹配的
        /// O2：单个字符，如(.)
        /// </summary>
        private string[] formatOptionchars = new string[] { ".", ",", "，", "、", "．" };
        /// <summary>
        /// Text shorter than two characters is ignored. A first option ID within the first two
        /// characters marks the option block. After that, prevType stays Options, and every later
        /// paragraph is formatted even without a marker.
        /// </summary>
        public override void ParseSubOption(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfindoption, KeysFinder finder)
        {
            if (currentText.Length >= 2)
            {
                string _fc = currentText.Substring(0, 2);
                //找到特定符*作为选项
                if (_fc.IndexOf(OptionIDList[0]) > -1)
                {
                    Markup.AddQuestionOptionMarkup(currentParagraph);
                    isfindoption = true;
                    prevType = QuestionInsideRegion.Options;
                }
                if (prevType == QuestionInsideRegion.Options)
                    formatOptions(currentParagraph, finder);
            }
        }

        /// <summary>
        /// Repeatedly finds an option ID followed by one of formatOptionchars, replaces that
        /// separator in the paragraph and continues on the text after it, with _detla as the offset
        /// into the full paragraph. With IDs A and B on A.foo B、bar: A. at 0 replaces position 1
        /// and leaves foo B、bar at offset 2. B、 at 4 then replaces 2 + 4 + 1 = 7, and bar has no
        /// match, so the loop ends. IDs are tried in list order, so the first ID that matches wins,
        /// not the leftmost one.
        /// </summary>
        private void formatOptions(Paragraph currentParagraph, KeysFinder finder)
        {
            string _curPText = currentParagraph.Text;
            int _detla = 0;
            // Takes the second character of DisplayType, so DisplayType needs at least two
            // characters.
            string _split = finder.SearchKey.SelectOptionConfig.Current.DisplayType.Substring(1, 1);

            while (!string.IsNullOrEmpty(_curPText))
            {
                bool _find = false;
                //进行格式化
                for (int i = 0; i < this.MaxOptions; i++)
                {
                    string _ot = this.OptionIDList[i];
                    foreach (string _oc in formatOptionchars)
                    {
                        int index = _curPText.IndexOf(string.Format("{0}{1}", _ot, _oc));
                        if (index > -1)
                        {
                            _find = true;
                            Markup.ReplaceChar(currentParagraph, _detla + index + 1, _split);
                            _curPText = _curPText.Substring(index + 2, _curPText.Length - index - 2);
                            _detla += index + 2;
                            break;
                        }
                    }
                    if (_find)
                        break;
                }
                if (!_find)
                {
                    _curPText = "";
                }
            }

        }
        public override void AddToOptionsParagraphs(Paragraph currentparagraph)
        {
            // Paragraphs that arrive before the first CreateUnit are dropped.
            if (CurrentQuestion != null)
                ((QuestionSelect)CurrentQuestion).OptionParagraghs.Add(currentparagraph);
        }

        public override void CreateUnit(Paragraph currentParagraph, string id, string title)
        {
            CurrentQuestion = new QuestionSelect();
            CurrentQuestion.ID = id;
            CurrentQuestion.Title = title;
            CurrentQuestion.TitleParagraghs.Add(currentParagraph);
            CurrentQuestion.Parent = this;
            Questions.Add(CurrentQuestion);
        }
    }
}
