/*
 * Multi-select question that builds its Options from option paragraphs. GetOption turns a
 * paragraph's XML into text through the grandparent's CombineTextAndImage. getOptionsMarkups then
 * finds where the content of each "ID." marker begins, and createOptions cuts the text between
 * markers. _currentCreateOptionIndex survives between calls, so options spread over several
 * paragraphs are found in order without repeats. Parent must be a QuestionMultiSelectRegion.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Novacode;

namespace NORNELOR.WordImport.DocParse.Entities
{
    /// <summary>
    /// 多选题
    /// </summary>
    public class QuestionMultiSelect : QuestionAbstract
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

        public QuestionMultiSelect()
        {
            if (Options == null)
            {
                Options = new List<SelectOption>();
            }
            if (OptionParagraghs == null)
            {
                OptionParagraghs = new List<Paragraph>();
            }
            STLX = "0102"; ZKG = "01";
        }

        private int _currentCreateOptionIndex = 0;
        /// <summary>
        /// startOption is passed by reference through CombineTextAndImage, so a caller that shares
        /// one flag across paragraphs carries its state from one paragraph to the next.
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
            // Searches only the IDs after the last one found, up to MaxOptions, and an index past
            // OptionIDList gets "X". StartIndex is the first character after "A.", so "A.foo
            // B.bar" gives 2 and 8.
            int startIndex = _currentCreateOptionIndex;
            QuestionMultiSelectRegion multiSelectRegion = (QuestionMultiSelectRegion)Parent;
            for (int i = startIndex; i < multiSelectRegion.MaxOptions; i++)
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
            // A closing entry with no ID at length + 2 lets the last option run to the end. Here
            // it is 13, so B gets Substring(8, 3), which is "bar". Empty text gets no entries.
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
            // Each length is the next entry's start minus this start minus 2, which removes the
            // next "X." marker, so A gets "foo " with its space. The markers must therefore appear
            // in the text in list order.
            for (int i = 0;i <markups.Count ; i++)
            {
                if (!string.IsNullOrEmpty(markups[i].ID))
                {
                    SelectOption refOption = new SelectOption();
                    refOption.ID = markups[i].ID;
                    refOption.Content = source.Substring(markups[i].StartIndex,(markups[i+1].StartIndex-markups[i].StartIndex-2));
                    Options.Add(refOption);
                }
            }
        }

        private string getOptionId(int index)
        {
            IList<string> optionIDs = ((QuestionMultiSelectRegion)Parent).OptionIDList;
            if (index < optionIDs.Count)
            {
                return optionIDs[index];
            }
            else { return "X"; }
        }
    }
}
