/*
 * Single-select question that fills Options from its option paragraphs. Each GetOption call
 * converts one paragraph's XML to text with the grandparent's CombineTextAndImage.
 * getOptionsMarkups then locates the "ID." markers, and createOptions slices out the content
 * between them. _currentCreateOptionIndex carries over between calls, so each option ID is taken
 * only once even when options span paragraphs. Parent must be a QuestionSelectRegion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Novacode;
namespace NORNELOR.WordImport.DocParse.Entities
{
    /// <summary>
    /// 选择题
    /// </summary>
    public class QuestionSelect : QuestionAbstract
    {
        private IList<SelectOption> _options;

        public IList<SelectOption> Options
        {
            get { return _options; }
            set { _options = value; }
        }
        private IList<Paragraph> _optionParagraghs;

        public IList<Paragraph> OptionParagraghs
        {
            get { return _optionParagraghs; }
            set { _optionParagraghs = value; }
        }

        public QuestionSelect()
        {
            if (Options == null)
            {
                Options = new List<SelectOption>();
            }
            if (OptionParagraghs == null)
            {
                OptionParagraghs = new List<Paragraph>();
            }
            STLX = "0101"; ZKG = "01";
        }
        private int _currentCreateOptionIndex = 0;
        /// <summary>
        /// The ref flag goes straight to CombineTextAndImage, and sharing it across calls keeps its
        /// state from paragraph to paragraph.
        /// </summary>
        internal void GetOption(System.Xml.Linq.XElement xElement, ref bool startOption)
        {
            string source = "";
            Parent.Parent.CombineTextAndImage(xElement, ref source, ref startOption);
            createOptions(source, getOptionsMarkups(source));
        }

        private IList<MarkupPosition> getOptionsMarkups(string source)
        {
            IList<MarkupPosition> mPositions = new List<MarkupPosition>();
            // Starts after the last ID matched and stops at MaxOptions; indexes beyond
            // OptionIDList yield "X". For "A.one B.two", A starts at 2 and B at 8.
            int startIndex = _currentCreateOptionIndex;
            QuestionSelectRegion selectRegion = (QuestionSelectRegion)Parent;
            for (int i = startIndex; i < selectRegion.MaxOptions; i++)
            {
                string optionID = getOptionId(i);
                int findIndex = source.IndexOf(string.Format("{0}.", optionID));
                if (findIndex > -1)
                {
                    mPositions.Add(new MarkupPosition
                    {
                        ID = optionID,
                        StartIndex = (findIndex + 2)
                    });
                    _currentCreateOptionIndex = i + 1;
                }
            }
            // The last entry has no ID and sits at length + 2, which is 13 here, so Substring(8,
            // 13 - 8 - 2) gives "two". Empty text yields no entries at all.
            if (!string.IsNullOrEmpty(source))
            {
                mPositions.Add(
                    new MarkupPosition
                        {
                            StartIndex = (source.Length + 2)
                        });
            }
            return mPositions;
        }

        private void createOptions(string source, IList<MarkupPosition> markups)
        {
            // Content length is the next start minus this start minus the 2 characters of the next
            // marker, so A gets "one " with its space. The markers must therefore come in list
            // order.
            for (int i = 0; i < markups.Count; i++)
            {
                if (!string.IsNullOrEmpty(markups[i].ID))
                {
                    SelectOption refOption = new SelectOption();
                    refOption.ID = markups[i].ID;
                    refOption.Content = source.Substring(markups[i].StartIndex, (markups[i + 1].StartIndex - markups[i].StartIndex - 2));
                    Options.Add(refOption);
                }
            }
        }

        private string getOptionId(int index)
        {
            IList<string> optionIDs = ((QuestionSelectRegion)Parent).OptionIDList;
            if (index < optionIDs.Count)
            {
                return optionIDs[index];
            }
            else { return "X"; }
        }
    }
}
