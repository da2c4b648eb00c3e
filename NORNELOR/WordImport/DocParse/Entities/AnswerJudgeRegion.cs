/*
 * Collects judge-question answers: each numbered row starts an AnswerOption, and following plain
 * rows join its content paragraphs. CreateBusinessData then builds each option's OptionHTML from
 * those paragraphs, the numbered row included, separated by line breaks.
 */
using System;
using Novacode;
namespace NORNELOR.WordImport.DocParse.Entities
{
    public class AnswerJudgeRegion : AnswerAbstractRegion
    {
        public AnswerJudgeRegion()
        {
            SearchKey = "判断题";
        }

        #region 处理函数
        public override void CreateBusinessData()
        {
            foreach (AnswerOption answeroption in AnswerOptions)
            {
                answeroption.OptionHTML = "";
                Boolean doFinish = false;
                // Unlike the complex region, this reads ContentParagraghs. The shared doFinish
                // lets getFillAnswer keep its state across one option's paragraphs.
                foreach (DocXElement paragragph in answeroption.ContentParagraghs)//客观题的标题回答
                    {
                        //获取其中的单个答案
                        answeroption.getFillAnswer(paragragph.Xml, ref doFinish);
                        answeroption.OptionHTML += "<br/>";
                    }

                // Removes the break added after the last paragraph, so a single paragraph leaves
                // no trailing break.
                int itemp = answeroption.OptionHTML.LastIndexOf("<br/>");

                if (itemp > -1)
                {
                    answeroption.OptionHTML = answeroption.OptionHTML.Substring(0, itemp);
                }
            }
        }


        public override void CreateUnit(Paragraph currentParagraph, string id, string title)
        {
            _currentAnswer = new AnswerOption(id, title);
            _currentAnswer.ContentParagraghs.Add(currentParagraph);
            _currentAnswer.Parent = this;
            this.AnswerOptions.Add(_currentAnswer);
        }

        public override void AddToTitleParagraphs(Paragraph currentParagraph)
        {
            _currentAnswer.ContentParagraghs.Add(currentParagraph);
        }
        #endregion
    }
}
