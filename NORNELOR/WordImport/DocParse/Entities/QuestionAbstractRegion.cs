/*
 * Base for a region of the document that holds one kind of question. It keeps the list of parsed
 * questions, points at the one being filled, and routes incoming paragraphs into that question's
 * section lists. Each Find method tests a paragraph's text for a template label; on the first
 * match it registers the paragraph with Markup and reports the section through prevType.
 * Subclasses supply GetQuestions and CreateBusinessData, and Parent gives questions access to the
 * examination's conversion helper.
 */
using System;
using System.Collections.Generic;
using NORNELOR.WordImport.DocParse.Models;
using Novacode;

namespace NORNELOR.WordImport.DocParse.Entities
{
    public abstract class QuestionAbstractRegion : AbstractRegion
    {
        #region Field

        private string _title = "";
        private string _id = "";
        /// <summary>
        /// 所属考卷
        /// </summary>
        private Examination _parent;
        /// <summary>
        /// 问题类型
        /// </summary>
        private string _questionType;
        /// <summary>
        /// 问题列表
        /// </summary>
        private IList<QuestionAbstract> _questions;
        /// <summary>
        /// 当前问题
        /// </summary>
        private QuestionAbstract _currentQuestion;
        #endregion
        #region Porpety
        /// <summary>
        /// 所属考卷
        /// </summary>
        public Examination Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
        /// <summary>
        /// 问题列表
        /// </summary>
        public IList<QuestionAbstract> Questions
        {
            // The list is created on first read, so Add works without setup, and assigning null
            // makes the next read start a new empty list.
            get
            {
                if (_questions == null)
                {
                    _questions = new List<QuestionAbstract>();
                }
                return _questions;
            }
            set { _questions = value; }
        }

        /// <summary>
        /// 问题类型
        /// </summary>
        public string QuestionType
        {
            get { return _questionType; }
            set { _questionType = value; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 当前问题
        /// </summary>
        public QuestionAbstract CurrentQuestion
        {
            // This is the target of every AddTo method. Nothing in this class assigns it, so it
            // must be set from outside before paragraphs are routed.
            get { return _currentQuestion; }
            set { _currentQuestion = value; }
        }
        #endregion

        #region Method
        public abstract QuestionData GetQuestions();

        public abstract void CreateBusinessData();

        /// <summary>
        /// Unlike the other AddTo methods, this one has no null check, so a title paragraph that
        /// arrives while CurrentQuestion is null throws NullReferenceException.
        /// </summary>
        public override void AddToTitleParagraphs(Paragraph currentParagraph)
        {
            CurrentQuestion.TitleParagraghs.Add(currentParagraph);
        }

        /// <summary>
        /// isfind belongs to the caller: once it is true, no later paragraph is matched, so only
        /// the first paragraph whose text contains AnswerContentTitle is registered. Contains is an
        /// ordinal, case-sensitive substring test, so the label can sit anywhere in the paragraph.
        /// prevType changes only on that match and otherwise keeps its incoming value.
        /// </summary>
        public override void FindAnswer(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfind)
        {
            if (!isfind && currentText.Contains(Markup.Template.AnswerContentTitle))
            {
                isfind = true;
                this.Markup.AddAnswerMarkup(currentParagraph);
                prevType = QuestionInsideRegion.Answer;
            }
        }

        /// <summary>
        /// A paragraph that arrives with no current question is dropped without error; every AddTo
        /// method below does the same.
        /// </summary>
        public override void AddToImportantParagraphs(Paragraph currentparagraph)
        {
            if (CurrentQuestion != null)
            {
                CurrentQuestion.ImportantParagraghs.Add(currentparagraph);
            }
        }

        public override void AddToKnowledgePointParagraphs(Paragraph currentparagraph)
        {
            if (CurrentQuestion != null)
            {
                CurrentQuestion.KnowledgePointParagraghs.Add(currentparagraph);
            }
        }

        public override void AddToSectionDirectoryParagraphs(Paragraph currentparagraph)
        {
            if (CurrentQuestion != null)
            {
                CurrentQuestion.SectionDirectoryParagraghs.Add(currentparagraph);
            }
        }

        public override void AddToDifficultyParagraphs(Paragraph currentparagraph)
        {
            if (CurrentQuestion != null)
            {
                CurrentQuestion.DifficultyParagraghs.Add(currentparagraph);
            }
        }
        public override void AddToAnswerDiscribeParagraphs(Paragraph currentparagraph)
        {
            if (CurrentQuestion != null)
            {
                CurrentQuestion.AnswerDiscribeParagraghs.Add(currentparagraph);
            }
        }

        public override void AddToAnswerParagraphs(Paragraph currentparagraph)
        {
            if (CurrentQuestion != null)
            {
                CurrentQuestion.AnswerParagraghs.Add(currentparagraph);
            }
        }

        /// <summary>
        /// This follows the same first-match rule as FindAnswer, keyed on AnswerDiscribeTitle. Each
        /// Find method below repeats it with its own label, Markup call and prevType value.
        /// </summary>
        public override void FindAnswerDiscribe(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType,ref bool isfind)
        {
            if (!isfind && currentText.Contains(Markup.Template.AnswerDiscribeTitle))
            {
                isfind = true;
                this.Markup.AddAnswerDiscribeMarkup(currentParagraph);
                prevType = QuestionInsideRegion.AnswerDiscribe;
            }
        }

        public override void FindImportant(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfind)
        {
            if (!isfind && currentText.Contains(Markup.Template.ImportantTitle))
            {
                isfind = true;
                this.Markup.AddImportantMarkup(currentParagraph);
                prevType = QuestionInsideRegion.Important;
            }
        }

        public override void FindDifficulty(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfind)
        {
            if (!isfind && currentText.Contains(Markup.Template.DifficultyTitle))
            {
                isfind = true;
                this.Markup.AddDifficultyMarkup(currentParagraph);
                prevType = QuestionInsideRegion.Difficulty;
            }
        }

        public override void FindKnowledgePoint(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfind)
        {
            if (!isfind && currentText.Contains(Markup.Template.KnowLedgePointTitle))
            {
                isfind = true;
                this.Markup.AddKonwledgePointMarkup(currentParagraph);
                prevType = QuestionInsideRegion.KnowledgePoint;
            }
        }
        public override void FindSectionDirectory(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfind)
        {
            if (!isfind && currentText.Contains(Markup.Template.SectionDirectoryTitle))
            {
                isfind = true;
                this.Markup.AddSectionDirectoryMarkup(currentParagraph);
                prevType = QuestionInsideRegion.SectionDirectory;
            }
        }
        #endregion
    }
}
