/*
 * Parses fill-in questions. CreateUnit starts a QuestionFill for each title paragraph, and later
 * title paragraphs join the current question. CreateBusinessData then fills the common fields of
 * each question and builds input areas from its title HTML. GetQuestions lists one row per
 * question.
 */
using NORNELOR.WordImport.DocParse.Models;
using System.Data;
using Novacode;

namespace NORNELOR.WordImport.DocParse.Entities
{
    /// <summary>
    /// 填空题区域，题干中的下划线成为填空区域
    /// </summary>
    public class QuestionFillRegion : QuestionAbstractRegion
    {
        public QuestionFillRegion()
        {
            this.QuestionType = "填空题";
        }

        public override QuestionData GetQuestions()
        {
            QuestionData result = new QuestionData();
            DataRow row;
            foreach (QuestionFill question in Questions)
            {
                row = result.Tables[0].NewRow();
                // Example: ID "5" with tree title "Units" gives "5.Units".
                row["TreeTitle"] = string.Format("{0}.{1}", question.ID, question.TreeTitle);
                row["Title"] = question.Title;
                row["QuestionType"] = "填空题";
                row["Tag"] = question.ID;
                result.Tables[0].Rows.Add(row);
            }
            return result;
        }

        public override void CreateBusinessData()
        {
            foreach (QuestionFill question in Questions)
            {
                question.GetCommonField();
                // Runs after GetCommonField, on whatever TitleHTML the question holds at that
                // point.
                question.addInputArea(question.TitleHTML);
            }
        }

        public override void CreateUnit(Paragraph currentParagraph, string id, string title)
        {
            CurrentQuestion = new QuestionFill();
            CurrentQuestion.ID = id;
            CurrentQuestion.Title = title;
            CurrentQuestion.Parent = this;
            CurrentQuestion.TitleParagraghs.Add(currentParagraph);
            Questions.Add(CurrentQuestion);
        }

        public override void AddToTitleParagraphs(Paragraph currentParagraph)
        {
            // Before the first title there is no question to extend, so the paragraph is dropped
            // rather than passed to the base method.
            if (CurrentQuestion != null)
                base.AddToTitleParagraphs(currentParagraph);
        }
    }
}
