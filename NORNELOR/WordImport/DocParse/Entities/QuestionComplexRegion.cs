/*
 * Region for composite questions, where a heading question is followed by numbered questions of
 * mixed kinds. CreateUnit guesses each new question's kind from its title paragraph, and
 * AddToOptionsParagraphs and ParseSubOption sort the following paragraphs and may change that
 * kind. formatOptions rewrites option separators in the document itself. CreateBusinessData then
 * walks Questions in order, links each question to the latest composite through ParentID and
 * parses it by its final kind. GetQuestions turns the questions into rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORNELOR.WordImport.DocParse.Models;
using System.Data;
using NORNELOR.WordImport.Config.Math;
using Novacode;

namespace NORNELOR.WordImport.DocParse.Entities
{
    public class QuestionComplexRegion : QuestionAbstractRegion
    {
        /// <summary>
        /// Option IDs in order. ParseSubOption tests only the first one, and formatOptions reads
        /// the first MaxMutlityOptions entries, so the list must hold at least that many.
        /// </summary>
        private IList<string> _optionIDs;
        public IList<string> OptionIDList {
            get { return _optionIDs; }
            set { _optionIDs = value; }
        }

        private Config.OptionType _optionType;

        public Config.OptionType OptionType
        {
            get { return _optionType; }
            set { _optionType = value; }
        }

        private int _maxOptions;

        public int MaxOptions
        {
            get { return _maxOptions; }
            set { _maxOptions = value; }
        }

        /// <summary>
        /// How many option IDs formatOptions scans, both on the answer line and when rewriting
        /// separators.
        /// </summary>
        private int _maxMutlityOptions;

        public int MaxMutlityOptions
        {
            get { return _maxMutlityOptions; }
            set { _maxMutlityOptions = value; }
        }

        /// <summary>
        /// 最大子题数量
        /// </summary>
        public int MaxSubs { get; set; }

        /// <summary>
        /// 子题选项类型
        /// </summary>
        public Config.OptionType SubType { get; set; }
        public IList<string> SubIDList { get; set; }
        public QuestionComplexRegion()
        {
            this.QuestionType = "综合题";
        }

        /// <summary>
        /// Builds one row per question; every item in Questions must be a QuestionComplex, or the
        /// foreach cast throws. TreeTitle joins ID and TreeTitle with a dot, so ID "4" and "Read
        /// the text" give "4.Read the text".
        /// </summary>
        public override QuestionData GetQuestions()
        {
            string parentID = string.Empty;
            QuestionData result = new QuestionData();
            DataRow row;
            foreach (QuestionComplex question in Questions)
            {
                row = result.Tables[0].NewRow();
                row["TreeTitle"] = string.Format("{0}.{1}", question.ID, question.TreeTitle);
                row["Title"] = question.Title;
                // A question with no type is taken as composite, and that type is written back to
                // the question as well as to the row.
                if (string.IsNullOrEmpty(question.QuestionType))
                {
                    question.QuestionType = SearchKeyMath.getQuestionType(typeof(QuestionComplexRegion));
                    row["QuestionType"] = SearchKeyMath.getQuestionType(typeof(QuestionComplexRegion));
                }
                else 
                { 
                    row["QuestionType"] = question.QuestionType; 
                }
                // Only non-composite questions get a ParentID in the row, because composite
                // questions are the parents.
                if (question.QuestionType != SearchKeyMath.getQuestionType(typeof(QuestionComplexRegion)))
                {
                    row["ParentID"] = question.ParentID;
                }
                row["Tag"] = question.ID;
                result.Tables[0].Rows.Add(row);
            }

            return result;
        }

        private string currentParentID = string.Empty;
        public override void CreateBusinessData()
        {
            // Holds the ID of the latest composite question seen. Each question starts with it as
            // ParentID, so the questions after a composite belong to it until the next composite.
            string prevQuestionID = string.Empty;


            for (int index = 0; index < Questions.Count; index++)
            {
                QuestionComplex currentQuestion = (QuestionComplex)Questions[index];
                // A null entry ends the whole pass, and later questions are left unparsed.
                if (currentQuestion == null) return;

                currentQuestion.ParentID = prevQuestionID;
                if (currentQuestion.QuestionType == SearchKeyMath.getQuestionType(typeof(QuestionSelectRegion)))
                {
                    // One flag is shared across all option paragraphs of this question and passed
                    // by reference, so each GetOption call sees the state left by the previous
                    // paragraph.
                    bool isfindoptionstart1 = false;
                    foreach (Paragraph p in currentQuestion.OptionParagraghs)
                    {
                        currentQuestion.GetOption(p.Xml, ref isfindoptionstart1);
                    }
                    currentQuestion.GetCommonField();
                }
                else if (currentQuestion.QuestionType == SearchKeyMath.getQuestionType(typeof(QuestionMultiSelectRegion)))
                {
                    bool isfindoptionstart2 = false;
                    foreach (Paragraph p in currentQuestion.OptionParagraghs)
                    {
                        currentQuestion.GetMulitySelectOption(p.Xml, ref isfindoptionstart2);
                    }
                    currentQuestion.GetCommonField();
                }
                else if (currentQuestion.QuestionType == SearchKeyMath.getQuestionType(typeof(QuestionFillRegion)))
                {
                    // GetCommonField runs before addInputArea, which reads TitleHTML to place the
                    // blanks.
                    currentQuestion.GetCommonField();
                    currentQuestion.addInputArea(currentQuestion.TitleHTML);
                }
                else if (currentQuestion.QuestionType == SearchKeyMath.getQuestionType(typeof(QuestionJudgeRegion)))
                {
                    currentQuestion.GetCommonField();
                }
                else if (currentQuestion.QuestionType == SearchKeyMath.getQuestionType(typeof(QuestionExplainRegion)))
                {
                    if (currentQuestion.QuestionType == SearchKeyMath.getQuestionType(typeof(QuestionExplainRegion)))
                    {
                        int prevIndex = -1;
                        int nextIndex = -1;

                        // After a non-composite question, an essay whose ID is not the previous ID
                        // plus one starts a new group. With previous "7" and current "1", 8
                        // differs from 1, so it becomes composite, becomes the parent for what
                        // follows and has no parent itself. A previous ID that is not an integer
                        // leaves the essay unchanged.
                        if (index > 0 && Questions[index - 1].QuestionType != SearchKeyMath.getQuestionType(typeof(QuestionComplexRegion)) && int.TryParse(Questions[index - 1].ID, out prevIndex))
                        {
                            if ((prevIndex + 1).ToString() != currentQuestion.ID)
                            {
                                currentQuestion.QuestionType = SearchKeyMath.getQuestionType(typeof(QuestionComplexRegion));
                                currentQuestion.STLX = "06";
                                prevQuestionID = currentQuestion.ID;
                                currentQuestion.ParentID = string.Empty;
                            }
                        }
                        else if (index > 0 && Questions[index - 1].QuestionType == SearchKeyMath.getQuestionType(typeof(QuestionComplexRegion)) && int.TryParse(Questions[index - 1].ID, out prevIndex))
                        {
                            // After a composite, this essay becomes a composite too when its ID
                            // follows on but the next question's ID does not. The last question has
                            // no next one to compare, so it stays an essay.
                            if ((prevIndex + 1).ToString() == currentQuestion.ID && index + 1 < Questions.Count && Questions[index + 1] != null && int.TryParse(currentQuestion.ID, out nextIndex))
                            {
                                // Example: composite "2", this essay "3", next "1". Here 3 follows
                                // 2, and 3 + 1 = 4 differs from "1", so this essay becomes a
                                // composite.
                                if ((nextIndex + 1).ToString() != Questions[index + 1].ID)
                                {
                                    currentQuestion.QuestionType = SearchKeyMath.getQuestionType(typeof(QuestionComplexRegion));
                                    currentQuestion.STLX = "06";
                                    prevQuestionID = currentQuestion.ID;
                                    currentQuestion.ParentID = string.Empty;
                                }
                            }
                        }
                    }
                    currentQuestion.GetCommonField();
                }
                else
                {
                    // Composite questions and any other kind land here. The question becomes the
                    // parent for later ones, and its option paragraphs are read as sub-questions
                    // with one shared flag.
                    prevQuestionID = currentQuestion.ID;
                    currentQuestion.GetCommonField();
                    bool isfindoptionstart3 = false;
                    foreach (Paragraph p in currentQuestion.OptionParagraghs)
                    {
                        currentQuestion.GetQuestionExplainSub(p.Xml, ref isfindoptionstart3);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the question for a title paragraph and picks its kind from the paragraph text,
        /// setting the STLX and ZKG codes along with it. The first of four tests that matches wins.
        /// </summary>
        public override void CreateUnit(Paragraph currentParagraph, string id, string title)
        {
            base.CurrentQuestion = new QuestionComplex();
            base.CurrentQuestion.ID = id;
            base.CurrentQuestion.Title = title;
            base.CurrentQuestion.TitleParagraghs.Add(currentParagraph);
            base.CurrentQuestion.Parent = this;
            // The question is a fill-in only if five underscores start at the first underscore.
            // "a_____b" qualifies, but "a_b_____" does not, since the first '_' at index 1 is
            // followed by 'b'. The length check keeps Substring inside the text.
            if (currentParagraph.Text.Contains('_') && currentParagraph.Text.IndexOf('_') + 5 <= currentParagraph.Text.Length && currentParagraph.Text.Substring(currentParagraph.Text.IndexOf('_'), 5) == "_____")
            {
                base.CurrentQuestion.QuestionType = SearchKeyMath.getQuestionType(typeof(QuestionFillRegion));
                base.CurrentQuestion.STLX = "02";
                base.CurrentQuestion.ZKG = "01";
            }
            else if ((currentParagraph.Text.Trim().Substring(currentParagraph.Text.Trim().Length - 2)) == "()" || (currentParagraph.Text.Trim().Substring(currentParagraph.Text.Trim().Length - 2)) == "（）")
            {
                base.CurrentQuestion.QuestionType = SearchKeyMath.getQuestionType(typeof(QuestionJudgeRegion));
                base.CurrentQuestion.STLX = "03";
                base.CurrentQuestion.ZKG = "01";
            }
            else if (Questions.Count == 0)
            {
                base.CurrentQuestion.QuestionType = SearchKeyMath.getQuestionType(typeof(QuestionComplexRegion));
                base.CurrentQuestion.STLX = "06";
                base.CurrentQuestion.ZKG = "02";
            }
            else
            {
                base.CurrentQuestion.QuestionType = SearchKeyMath.getQuestionType(typeof(QuestionExplainRegion));
                base.CurrentQuestion.STLX = "05";
                base.CurrentQuestion.ZKG = "02";
            }
            Questions.Add(this.CurrentQuestion);
        }
        private IList<Paragraph> _optionParagraghs;

        public IList<Paragraph> OptionParagraghs
        {
            get { return _optionParagraghs; }
            set { _optionParagraghs = value; }
        }

        /// <summary>
        /// Does nothing, so extra title paragraphs routed here are not kept.
        /// </summary>
        public override void AddToTitleParagraphs(Paragraph currentParagraph)
        {

        }

        /// <summary>
        /// Keeps a paragraph only for select, multi-select and composite questions; these are the
        /// paragraphs CreateBusinessData parses later. CurrentQuestion must be a QuestionComplex.
        /// </summary>
        public override void AddToOptionsParagraphs(Paragraph currentParagraph)
        {
            if (CurrentQuestion.QuestionType == SearchKeyMath.getQuestionType(typeof(QuestionSelectRegion)) || CurrentQuestion.QuestionType == SearchKeyMath.getQuestionType(typeof(QuestionMultiSelectRegion)))
            {
                ((QuestionComplex)CurrentQuestion).OptionParagraghs.Add(currentParagraph);
            }
            if (CurrentQuestion.QuestionType == SearchKeyMath.getQuestionType(typeof(QuestionComplexRegion)))
            {
                ((QuestionComplex)CurrentQuestion).OptionParagraghs.Add(currentParagraph);
            }
        }

        /// <summary>
        /// Checks only the first character of currentRow, which must not be empty. Row "B. text"
        /// gives "B", a match when "B" is in OptionIDList. finder is not read.
        /// </summary>
        public override bool FindSubOption(string currentRow, KeysFinder finder)
        {
            var markChar = currentRow.Substring(0, 1);
            foreach (var str in OptionIDList)
            {
                if (markChar.Contains(str))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Separators accepted after an option ID: the half-width and full-width period, the
        /// half-width and full-width comma, and the enumeration comma.
        /// </summary>
        private string[] formatOptionchars = { ".", ",", "，", "、", "．" };
        /// <summary>
        /// Reclassifies the current question from a paragraph's first characters. prevType and
        /// isfindoption are passed by reference, so once one paragraph has been taken as options,
        /// later paragraphs also go through formatOptions.
        /// </summary>
        public override void ParseSubOption(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfindoption, KeysFinder finder)
        {
            if (currentText.Length >= 2)
            {
                var twochars = currentText.Substring(0, 2);
                // The first option ID within the first two characters, as in "A." or " A", marks
                // the start of options and makes the question single-select.
                if (twochars.IndexOf(OptionIDList[0]) > -1)
                {
                    Markup.AddQuestionOptionMarkup(currentParagraph);
                    isfindoption = true;
                    prevType = QuestionInsideRegion.Options;
                    CurrentQuestion.QuestionType = SearchKeyMath.getQuestionType(typeof(QuestionSelectRegion));
                    CurrentQuestion.STLX = "0101";
                    CurrentQuestion.ZKG = "01";
                }
                if (prevType == QuestionInsideRegion.Options)
                {
                    formatOptions(currentParagraph, finder);
                }
            }
            // This test runs after the option test. A line that passes both ends as an essay
            // sub-question with prevType SubQuestion, even though formatOptions has already run on
            // it.
            if (currentText.Length >= 3)
            {
                var threechars = currentText.Substring(0, 3);
                // Both full-width brackets within the first three characters, as in "（1）", mark a
                // sub-question.
                if (threechars.IndexOf("（") > -1 && threechars.IndexOf("）") > -1)
                {
                    Markup.AddQuestionExplainSubMarkup(currentParagraph);
                    isfindoption = true;
                    prevType = QuestionInsideRegion.SubQuestion;
                    CurrentQuestion.QuestionType = SearchKeyMath.getQuestionType(typeof(QuestionExplainRegion));
                    CurrentQuestion.STLX = "05";
                    CurrentQuestion.ZKG = "02";
                }
            }
        }

        /// <summary>
        /// Find Option position
        /// </summary>
        /// <param name="currentParagraph">The current only Paragraph contain multi options</param>
        /// <param name="finder">Instance of finder object</param>
        private void formatOptions(Paragraph currentParagraph, KeysFinder finder)
        {
            // Reads the paragraph's text but rewrites the paragraph itself through
            // Markup.ReplaceChar. startIndex maps positions in the shrinking currentText back to
            // positions in the paragraph.
            string currentText = currentParagraph.Text;

            int startIndex = 0;
            // The replacement separator is the character at index 1 of the configured DisplayType,
            // so DisplayType needs at least two characters. Each separator found after an option
            // ID is overwritten with it.
            string newCharater = finder.SearchKey.SelectOptionConfig.Current.DisplayType.Substring(1, 1);
            bool right = false;
            // A line shorter than three characters, such as a bare "D.", is no answer line.
            string chars = currentText.Length >= 3 ? currentText.Substring(0, 3) : currentText;
            // A paragraph whose first three characters equal AnswerContentTitle is treated as the
            // answer line.
            if (chars == Markup.Template.AnswerContentTitle)
            {
                right = true;
            }
            int findOption = 0;

            #region "Find Right Options "
            if (right && !String.IsNullOrEmpty(currentText))
            {
                string element;
                int findIndex;
                // IDs are tried in list order, and each hit cuts the text after it. Take a
                // three-character title "ppp" and the line "pppA,C". "A" is found at 3, the "," at
                // 4 is replaced, the text becomes "C" and startIndex 5. "C" at 0 is the second
                // hit, so the question becomes multi-select; it ends the line, so nothing is
                // replaced. Written as "pppC,A", the cut after "A" drops "C", and only one letter
                // counts.
                for (int index = 0; index < MaxMutlityOptions; index++)
                {
                    element = OptionIDList[index];
                    findIndex = currentText.IndexOf(element);

                    if (findIndex > -1)
                    {
                        findOption++;
                        if (findOption > 1)
                        {
                            if (right)
                            {
                                CurrentQuestion.QuestionType = SearchKeyMath.getQuestionType(typeof(QuestionMultiSelectRegion));
                                CurrentQuestion.STLX = "0102";
                                CurrentQuestion.ZKG = "01";
                            }
                        }
                        // startIndex adds up the characters cut off so far, so the offset stays
                        // relative to the whole paragraph. The +1 points at the separator right
                        // after the letter; a letter that ends the line has none.
                        if (findIndex + 1 < currentText.Length)
                        {
                            Markup.ReplaceChar(currentParagraph, startIndex + findIndex + 1, newCharater);
                        }
                        currentText = currentText.Length > findIndex + 2 ? currentText.Substring(findIndex + 2, (currentText.Length - findIndex - 2)) : "";
                        startIndex += findIndex + 2;
                        // The search goes on in the rest of the line, so a second letter found makes
                        // the question multi-select.
                    }
                }
            }
            #endregion

            // Rewrites separators in what is left: the whole line, or the rest after the answer
            // letters. Each round restarts from the first ID and takes the first ID-and-separator
            // pair found, so options in any order are handled. For "A.x B、y", "A." at 0 replaces
            // index 1, leaving text "x B、y" and startIndex 2. "B、" at 2 replaces index 2 + 2 + 1 =
            // 5. The remaining "y" has no pair, so the loop ends.
            while (!String.IsNullOrEmpty(currentText))
            {
                #region "If Not found Options "

                string formatOptionElement;
                int findOptionIndex;
                bool findOptionFormat = false;
                for (int index = 0; index < MaxMutlityOptions; index++)
                {
                    formatOptionElement = OptionIDList[index];
                    foreach (string mark in formatOptionchars)
                    {
                        findOptionIndex = currentText.IndexOf(string.Format("{0}{1}", formatOptionElement, mark));

                        if (findOptionIndex > -1)
                        {
                            // Outside the answer line, a pair for the fifth ID or later (index 4
                            // and up) makes the question multi-select.
                            if (index > 3 && (!right))
                            {
                                CurrentQuestion.QuestionType = SearchKeyMath.getQuestionType(typeof(QuestionMultiSelectRegion));
                                CurrentQuestion.STLX = "0102";
                                CurrentQuestion.ZKG = "01";
                            }
                            findOptionFormat = true;
                            Markup.ReplaceChar(currentParagraph, startIndex + findOptionIndex + 1, newCharater);
                            currentText = currentText.Substring(findOptionIndex + 2, (currentText.Length - findOptionIndex - 2));
                            startIndex += findOptionIndex + 2;
                            break;
                        }
                    }

                    if (findOptionFormat) break;
                }

                // No pair is left, so clearing the text ends the loop.
                if (!findOptionFormat)
                {
                    currentText = "";
                }
                #endregion
            }
        }
    }
}
