/*
 * Region for judge questions. CreateUnit adds one QuestionJudge per title paragraph,
 * CreateBusinessData runs GetCommonField on each, and GetQuestions lists them as rows.
 */
using NORNELOR.WordImport.DocParse.Models;
using System.Data;
using Novacode;

namespace NORNELOR.WordImport.DocParse.Entities
{
    public class QuestionJudgeRegion : QuestionAbstractRegion
    {
        /// <summary>
        /// Every item in Questions must be a QuestionJudge, or the foreach cast throws. Each row
        /// gets "ID.TreeTitle", such as "5.Water boils", along with the fixed judge type name and
        /// the ID as Tag.
        /// </summary>
        public override QuestionData GetQuestions()
        {
            this.QuestionType = "判断题";
            QuestionData result = new QuestionData();
            DataRow row;
            foreach (QuestionJudge question in Questions)
            {
                row = result.Tables[0].NewRow();
                row["TreeTitle"] = string.Format("{0}.{1}", question.ID, question.TreeTitle);
                row["Title"] = question.Title;
                row["QuestionType"] = "判断题";
                row["Tag"] = question.ID;
                result.Tables[0].Rows.Add(row);
            }

            return result;
        }

        public override void CreateBusinessData()
        {
            foreach (QuestionJudge question in Questions)
            {
                question.GetCommonField();
            }
        }

        public QuestionJudgeRegion()
        {
            this.QuestionType = "判断题";
        }

        public override void CreateUnit(Paragraph currentParagraph, string id, string title)
        {
            base.CurrentQuestion = new QuestionJudge(); ;
            base.CurrentQuestion.ID = id;
            base.CurrentQuestion.Title = title;
            base.CurrentQuestion.Parent = this;
            base.CurrentQuestion.TitleParagraghs.Add(currentParagraph);
            base.Questions.Add(this.CurrentQuestion);
        }

        /// <summary>
        /// Does nothing, so only the paragraph given to CreateUnit is kept as the title.
        /// </summary>
        public override void AddToTitleParagraphs(Paragraph currentParagraph)
        {

        }
    }
}
