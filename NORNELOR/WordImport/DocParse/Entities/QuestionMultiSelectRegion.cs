/*
 * Parses multiple-choice questions. During the scan, CreateUnit opens a QuestionMultiSelect for
 * each title. Option detection and marking go to a throwaway QuestionSelectRegion built from this
 * region's Markup and option settings. AddToOptionsParagraphs collects the current question's
 * option paragraphs. Afterwards, CreateBusinessData reads each question's options in paragraph
 * order before its common fields, and GetQuestions lists one row per question.
 */
using Novacode;
using System.Collections.Generic;
using System;
using System.Data;
using NORNELOR.WordImport.DocParse.Models;
using NORNELOR.WordImport.Config;

namespace NORNELOR.WordImport.DocParse.Entities
{
    /// <summary>
    /// Region for multiple-choice questions; it marks option paragraphs in the document, then turns
    /// them into QuestionMultiSelect options.
    /// </summary>
    public class QuestionMultiSelectRegion : QuestionAbstractRegion
    {
        private OptionType _optionType;
        private int _maxOptions;
        private IList<string> _optionIDs;
        public QuestionMultiSelectRegion()
        {
            this.QuestionType = "多选题";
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
        public override QuestionData GetQuestions()
        {
            QuestionData qd = new QuestionData();
            DataRow dr;
            foreach (QuestionMultiSelect qst in Questions)
            {
                dr = qd.Tables[0].NewRow();
                dr["TreeTitle"] = string.Format("{0}.{1}", qst.ID, qst.TreeTitle);
                dr["Title"] = qst.Title;
                dr["QuestionType"] = "多选题";
                dr["Tag"] = qst.ID;
                qd.Tables[0].Rows.Add(dr);
            }
            return qd;
        }

        public override void CreateBusinessData()
        {
            // Reset for every question so each starts as if no option had been read; GetOption
            // updates it by ref across that question's paragraphs.
            bool _first_option = false;
            foreach (QuestionMultiSelect qs in Questions)
            {
                _first_option = false;
                foreach (Paragraph _o in qs.OptionParagraghs)
                {
                    qs.GetOption(_o.Xml, ref _first_option);
                }
                // Unlike the short-answer and fill-in regions, common fields are read after the
                // options here.
                qs.GetCommonField();
            }
        }

        /// <summary>
        /// Options are found and formatted as in a single-choice region with the same option IDs, which
        /// marks them through this region's Markup.
        /// </summary>
        private QuestionSelectRegion options()
        {
            // A new helper is built on every call, so nothing it stores survives between rows; the
            // shared Markup and the same OptionIDList reference are what tie it to this region.
            return new QuestionSelectRegion { Markup = Markup, OptionType = OptionType, MaxOptions = MaxOptions, OptionIDList = OptionIDList };
        }

        public override bool FindSubOption(string currentRow, KeysFinder finder)
        {
            return options().FindSubOption(currentRow, finder);
        }

        public override void ParseSubOption(Paragraph currentParagraph, string currentText, ref QuestionInsideRegion prevType, ref bool isfindoption, KeysFinder finder)
        {
            // Results come back only through the ref arguments and the shared Markup, since the
            // helper is discarded after the call.
            options().ParseSubOption(currentParagraph, currentText, ref prevType, ref isfindoption, finder);
        }

        public override void AddToOptionsParagraphs(Paragraph currentparagraph)
        {
            // Option paragraphs before the first title have no question to join and are dropped.
            if (CurrentQuestion != null)
                ((QuestionMultiSelect)CurrentQuestion).OptionParagraghs.Add(currentparagraph);
        }

        public override void CreateUnit(Paragraph currentParagraph, string id, string title)
        {
            CurrentQuestion = new QuestionMultiSelect();
            CurrentQuestion.ID = id;
            CurrentQuestion.Title = title;
            CurrentQuestion.TitleParagraghs.Add(currentParagraph);
            CurrentQuestion.Parent = this;
            Questions.Add(CurrentQuestion);
        }
    }
}
