/*
 * Parses the short-answer part of an imported document in two phases. During the paragraph scan,
 * CreateUnit opens a new QuestionExplain per title and makes it current. ParseSubOption marks rows
 * that begin with a sub ID, and AddToSubQuestionParagraphs collects paragraphs into the current
 * question. Afterwards, CreateBusinessData builds each question's fields and sub-questions from
 * those paragraphs, and GetQuestions lists one row per question. SubIDList must be set before any
 * row is tested.
 */
using System.Collections.Generic;
using System.Data;
using Novacode;
using NORNELOR.WordImport.Config;
using NORNELOR.WordImport.DocParse.Models;

namespace NORNELOR.WordImport.DocParse.Entities
{
    /// <summary>
    /// 简答题区域，小题以（1）（2）编号
    /// </summary>
    public class QuestionExplainRegion : QuestionAbstractRegion
    {
        private OptionType _subType;
        private int _maxSubs;
        private IList<string> _subIDs;
        public QuestionExplainRegion()
        {
            this.QuestionType = "简答题";
        }
        public OptionType SubType
        {
            get { return _subType; }
            set { _subType = value; }
        }
        public int MaxSubs
        {
            get { return _maxSubs; }
            set { _maxSubs = value; }
        }
        public IList<string> SubIDList
        {
            get { return _subIDs; }
            set { _subIDs = value; }
        }

        public override QuestionData GetQuestions()
        {
            QuestionData qd = new QuestionData();
            DataRow dr;
            foreach (QuestionExplain qst in Questions)
            {
                dr = qd.Tables[0].NewRow();
                // Example: ID "3" with tree title "Heat" gives "3.Heat".
                dr["TreeTitle"] = string.Format("{0}.{1}", qst.ID, qst.TreeTitle);
                dr["Title"] = qst.Title;
                dr["QuestionType"] = "简答题";
                dr["Tag"] = qst.ID;
                qd.Tables[0].Rows.Add(dr);
            }
            return qd;
        }

        public override void CreateBusinessData()
        {
            foreach (QuestionExplain qe in Questions)
            {
                qe.GetCommonField();
                // Reset for each question and passed by ref, so GetQuestionExplainSub can carry
                // state from one paragraph of that question to the next.
                bool _first_sub = false;
                foreach (Paragraph _s in qe.OptionParagraghs)
                {
                    qe.GetQuestionExplainSub(_s.Xml, ref _first_sub);
                }
            }
        }

        /// <summary>
        /// A row is a sub-question when it starts with one of the sub-question IDs, e.g. "（1）".
        /// </summary>
        public override bool FindSubOption(string currentRow, KeysFinder finder)
        {
            // SubIDList must be assigned first, since a foreach over a null list throws
            // NullReferenceException.
            foreach (string _i in SubIDList)
            {
                // Example: with IDs （1） and （2）, the row "（2）说明原因" matches, while "2.说明原因" does
                // not.
                if (currentRow.StartsWith(_i))
                {
                    return true;
                }
            }
            return false;
        }

        public override void ParseSubOption(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfindoption, KeysFinder finder)
        {
            // A row that looks like a sub ID before any question title is not marked; on a match
            // the paragraph is marked and both ref values tell the caller a sub-question was
            // found.
            if (CurrentQuestion != null && FindSubOption(currentText, finder))
            {
                Markup.AddQuestionExplainSubMarkup(currentParagraph);
                isfindoption = true;
                prevType = QuestionInsideRegion.SubQuestion;
            }
        }

        public override void AddToSubQuestionParagraphs(Paragraph currentparagraph)
        {
            // Paragraphs that arrive before the first title have no question to join and are
            // dropped.
            if (CurrentQuestion != null)
                ((QuestionExplain)CurrentQuestion).OptionParagraghs.Add(currentparagraph);
        }

        public override void CreateUnit(Paragraph currentParagraph, string id, string title)
        {
            // The new question replaces CurrentQuestion, so later sub paragraphs attach to it;
            // Questions keeps document order.
            CurrentQuestion = new QuestionExplain();
            CurrentQuestion.ID = id;
            CurrentQuestion.Title = title;
            CurrentQuestion.TitleParagraghs.Add(currentParagraph);
            CurrentQuestion.Parent = this;
            Questions.Add(CurrentQuestion);
        }
    }
}
