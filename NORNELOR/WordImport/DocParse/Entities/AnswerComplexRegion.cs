/*
 * Parses complex-question answers, where one numbered answer holds sub-answers written as "(1)",
 * "(2)" and so on. During parsing, rows with such a prefix are marked and switch later rows into
 * SubParagraghs. After parsing, CreateBusinessData joins the sub paragraphs into OptionHTML and
 * splits that text again into child AnswerOption entries, one per prefix.
 */
using System.Collections.Generic;
using System;
using Novacode;
namespace NORNELOR.WordImport.DocParse.Entities
{
    public class AnswerComplexRegion : AnswerAbstractRegion
    {
        /// <summary>
        /// The last sub-answer parsed in the current answer, so lines without a "(n)" prefix attach
        /// to it. It is cleared for each answer.
        /// </summary>
        AnswerOption child;

        public AnswerComplexRegion()
        {
            SearchKey = "综合题";
        }

        public override void CreateBusinessData()
        {
            // Each option's HTML is rebuilt from scratch. doFinish is shared across that option's
            // paragraphs, so getFillAnswer can carry its state from one paragraph to the next.
            foreach (AnswerOption answeroption in AnswerOptions)
            {
                answeroption.OptionHTML = "";
                Boolean doFinish = false;
                foreach (DocXElement paragragph in answeroption.SubParagraghs)//综合题的子题回答
                    {
                        //获取其中的单个答案
                        answeroption.getFillAnswer(paragragph.Xml, ref doFinish);
                        answeroption.OptionHTML += "<br/>";
                    }

                // Drops the trailing break, so two paragraphs giving "x" and "y" end as "x<br/>y".
                int itemp = answeroption.OptionHTML.LastIndexOf("<br/>");

                if (itemp > -1)
                {
                    answeroption.OptionHTML = answeroption.OptionHTML.Substring(0, itemp);
                }
                //解析综合题中每个题干的答案

                getAnswerOptionChild(answeroption);
                   
            }
        }

        private void getAnswerOptionChild(AnswerOption answerOption)
        {
            // Reset so that lines of this answer never attach to a child of the previous answer.
            child = null;

            // Option is parsed first, so a sub-answer prefix in it becomes the first child. Pieces
            // shorter than three characters are skipped, because the prefix check reads three
            // characters.
            if (!String.IsNullOrEmpty(answerOption.Option) && answerOption.Option.Length >= 3)
            {
                addSubAnswer(answerOption.Option, answerOption);
            };

            String[] strs = answerOption.OptionHTML.Split(new string[] { "<br/>" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < strs.Length; i++)
            {
                if (strs[i].Length >= 3)
                {
                    //解析
                    addSubAnswer(strs[i],answerOption);
                }
            }
        }
        /// <summary>
        /// 从综合题的答案中解析出子题的答案
        /// </summary>
        /// <param name="answerHtml"></param>
        /// <param name="answerOption"></param>
        private void addSubAnswer(String answerHtml, AnswerOption answerOption) {

            int index = 0;
            // Only a single-digit index is recognized: the opening bracket must be first and the
            // closing bracket third, in either width. So "(1)" matches and "(12)" does not.
            String indexStr = answerHtml.Substring(0, 3);
            if (indexStr.IndexOf("（") == 0 || indexStr.IndexOf("(") == 0)
            {
                if (indexStr.IndexOf("）") == 2 || indexStr.IndexOf(")") == 2)
                {
                    if (int.TryParse(indexStr[1].ToString(), out index))
                    {
                        child = new AnswerOption(index.ToString(), String.Empty);
                        // The content starts after "(1)" and the separator character that usually
                        // follows it; text written right after the bracket is kept whole.
                        int start = answerHtml.Length > 3 && Rules.FormatRule_Standard._checkChar.Contains(answerHtml[3]) ? 4 : 3;
                        // Example: for "(2)xyz" where x is in _checkChar, start is 4 and the
                        // child's HTML is "yz". A bare "(2)" leaves the child's HTML unset.
                        if (answerHtml.Length > start)
                        {
                            child.OptionHTML = answerHtml.Substring(start, answerHtml.Length - start);
                        }
                        // The child is linked to the parent answer's question ID and added to a
                        // list that is created on first use.
                        child.ParentID = answerOption.QuestionID;
                        if (answerOption.ChildOptions == null)
                        {
                            answerOption.ChildOptions = new List<AnswerOption>();
                        }
                        answerOption.ChildOptions.Add(child);
                        return;
                    }
                }
            }
           
            // Text without a prefix continues the latest child on a new line; before any child
            // exists, it is dropped.
            if (child != null)
            {
                child.OptionHTML += "<br/>";
                child.OptionHTML += answerHtml;
            }
        }

        #region 处理函数
        public override void CreateUnit(Paragraph currentParagraph, string id, string title)
        {
            // The numbered row itself becomes the first content paragraph of a new answer, and
            // later title rows join it.
            _currentAnswer = new AnswerOption(id, title);
            _currentAnswer.ContentParagraghs.Add(currentParagraph);
            _currentAnswer.Parent = this;
            this.AnswerOptions.Add(_currentAnswer);
        }

        public override void AddToTitleParagraphs(Paragraph currentParagraph)
        {
            _currentAnswer.ContentParagraghs.Add(currentParagraph);
        }

        /// <summary>
        /// A looser test than ParseSubOption: brackets may sit anywhere in the first three
        /// characters, and only the middle character must be a digit. So ")1(" passes here but is
        /// not marked there. A true result stops the row from being read as a numbered answer.
        /// </summary>
        public override bool FindSubOption(string currentRow,KeysFinder finder)
        {
            if (currentRow.Length >= 3)
            {
                int index = 0;
                String indexStr = currentRow.Substring(0, 3);
                if (indexStr.IndexOf("(") > -1 || indexStr.IndexOf("（") > -1)
                {
                    if (indexStr.IndexOf(")") > -1 || indexStr.IndexOf("）") > -1)
                    {
                        if(int.TryParse(indexStr[1].ToString(), out index)){
                            return true;
                        }
                       
                    }
                }
                return false;
            }
            return false;
        }

        public override void ParseSubOption(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfindoption, KeysFinder finder)
        {
            // On a match, later plain rows are routed to SubParagraghs until the state changes. In
            // this class that happens when a new numbered answer resets it to Title.
            if (currentText.Length >= 3)
                {
                    int index = 0;
                    String indexStr = currentText.Substring(0, 3);
                    if (indexStr.IndexOf("（") == 0 || indexStr.IndexOf("(") == 0)
                    {
                        if (indexStr.IndexOf("）") == 2 || indexStr.IndexOf(")") == 2)
                        {
                            if (int.TryParse(indexStr[1].ToString(), out index))
                            {
                                //题干的第X个小题
                                Markup.AddAnswerExplainSubMarkup(currentParagraph);
                                prevType = QuestionInsideRegion.SubQuestion;
                                isfindoption = true;
                            }
                        }
                    }
                }
        }


        public override void AddToSubQuestionParagraphs(Paragraph currentparagraph)
        {   
                _currentAnswer.SubParagraghs.Add(currentparagraph);    
        }

        #endregion
    }
}
