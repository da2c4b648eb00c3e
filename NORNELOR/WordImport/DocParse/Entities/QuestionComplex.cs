/*
 * A composite question type that, on top of the shared question fields, splits converted paragraph
 * HTML into sub-questions and selectable options and turns runs of underscores in the title into
 * HTML input tags. Each Get method converts one paragraph through the examination's
 * CombineTextAndImage, searches the text for IDs from the parent QuestionComplexRegion's lists,
 * and cuts the text between consecutive found IDs. Two counters remember where the next ID search
 * starts, so successive paragraphs continue the sequence instead of restarting it, and the two
 * option methods share one counter. Parent must be a QuestionComplexRegion, because every lookup
 * casts it.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Novacode;
using NORNELOR.WordImport.Config;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
namespace NORNELOR.WordImport.DocParse.Entities
{
    public class QuestionComplex : QuestionAbstract
    {
        private IList<SelectOption> _options;
        private IList<QuestionExplainSub> _subQuestions;
        private IList<Paragraph> _optionParagraghs;
        /// <summary>
        /// This is the index into SubIDList (and, for the next field, OptionIDList) where the next
        /// search starts. It advances past each ID found and is never reset in this class.
        /// </summary>
        private int _currentCreateSubIndex = 0;
        private int _currentCreateOptionIndex = 0;
        private IList<InputArea> _inputs;
        /// <summary>
        /// Options and Inputs have no lazily creating getters, so the constructor gives them empty
        /// lists; STLX and ZKG receive fixed values for this type.
        /// </summary>
        public QuestionComplex()
        {
            if (Options == null)
            {
                Options = new List<SelectOption>();
            }
            if (OptionParagraghs == null)
            {
                OptionParagraghs = new List<Paragraph>();
            }
            if(_inputs == null)
            {
                _inputs = new List<InputArea>();
            }
            STLX = "06";
            ZKG = "02";
        }

        #region Proptery
        public IList<SelectOption> Options
        {
            get { return _options; }
            set { _options = value; }
        }
        public IList<QuestionExplainSub> SubQuestions
        {
            get
            {
                if (_subQuestions == null)
                {
                    _subQuestions = new List<QuestionExplainSub>();
                }
                return _subQuestions;
            }
            set { _subQuestions = value; }
        }

        public IList<Paragraph> OptionParagraghs
        {
            get
            {
                if (_optionParagraghs == null)
                {
                    _optionParagraghs = new List<Paragraph>();
                }
                return _optionParagraghs;
            }
            set { _optionParagraghs = value; }
        }
        #endregion

        #region Method
        internal void GetQuestionExplainSub(XElement xElement, ref bool isstartoption)
        {
            string sHtmls = "";
            Parent.Parent.CombineTextAndImage(xElement, ref sHtmls, ref isstartoption);
            createSubQuestion(sHtmls, getSubQuesMarkups(sHtmls));
        }

        /// <summary>
        /// Each markup with an ID becomes a sub-question whose title runs from its StartIndex to
        /// three characters before the next markup's StartIndex, which is where the next ID was
        /// found; the ID-less closing markup lets the last one end at the string's end. With
        /// SubIDList "(1)", "(2)" and text "(1)abc(2)de", the starts are 3, 9 and 14, giving "abc"
        /// (9-3-3 characters) and "de" (14-9-3). Markups follow list order, so IDs must appear in
        /// the text in that order.
        /// </summary>
        private void createSubQuestion(string optionhtml, IList<MarkupPosition> markups)
        {
            for (int i = 0; i < markups.Count; i++)
            {
                if (!string.IsNullOrEmpty(markups[i].ID))
                {
                    QuestionExplainSub sub = new QuestionExplainSub();
                    sub.ID = markups[i].ID;
                    sub.Title = optionhtml.Substring(markups[i].StartIndex, markups[i + 1].StartIndex - markups[i].StartIndex - 3);
                    SubQuestions.Add(sub);
                }
            }
        }

        /// <summary>
        /// Each ID from _currentCreateSubIndex up to MaxSubs is looked up by its first occurrence
        /// only, and its content is taken to start three characters later. Indexes past the end of
        /// SubIDList search for "X". A closing markup at length + 3 ends the last span, and it is
        /// not added for empty text.
        /// </summary>
        private IList<MarkupPosition> getSubQuesMarkups(string optionhtml)
        {
            IList<MarkupPosition> markups = new List<MarkupPosition>();
            int i = _currentCreateSubIndex;
            QuestionComplexRegion creg = (QuestionComplexRegion)Parent;
            for (; i < creg.MaxSubs; i++)
            {
                string sub = getSubQuestionId(i);
                int index = optionhtml.IndexOf(string.Format("{0}", sub));
                if (index > -1)
                {
                    markups.Add(new MarkupPosition { ID = sub, StartIndex = index + 3 });
                    // Advancing here makes a later paragraph start its search after the last ID
                    // found, even when earlier IDs in the list were never matched.
                    _currentCreateSubIndex = i + 1;
                }
            }
            if (!string.IsNullOrEmpty(optionhtml))
            {
                markups.Add(new MarkupPosition { StartIndex = optionhtml.Length + 3 });
            }
            return markups;
        }
        /// <summary>
        /// This is the same search as getSubQuesMarkups, run over OptionIDList up to MaxOptions,
        /// with a two-character offset that createOptions undoes; it shares
        /// _currentCreateOptionIndex with the multiple-choice variant.
        /// </summary>
        private IList<MarkupPosition> getSelectOptionsMarkups(string optionhtml)
        {
            IList<MarkupPosition> markups = new List<MarkupPosition>();
            int i = _currentCreateOptionIndex;
            QuestionComplexRegion creg = (QuestionComplexRegion)Parent;
            for (; i < creg.MaxOptions; i++)
            {
                string opt = getOptionQuestionId(i);
                int index = optionhtml.IndexOf(string.Format("{0}", opt));
                if (index > -1)
                {
                    markups.Add(new MarkupPosition { ID = opt, StartIndex = index + 2 });
                    _currentCreateOptionIndex = i + 1;
                }
            }
            if (!string.IsNullOrEmpty(optionhtml))
            {
                markups.Add(new MarkupPosition { StartIndex = optionhtml.Length + 2 });
            }
            return markups;
        }
        /// <summary>
        /// Differs from getSelectOptionsMarkups only in its upper bound, MaxMutlityOptions.
        /// </summary>
        private IList<MarkupPosition> getMulitySelectOptionsMarkups(string optionhtml)
        {
            IList<MarkupPosition> markups = new List<MarkupPosition>();
            int i = _currentCreateOptionIndex;
            QuestionComplexRegion creg = (QuestionComplexRegion)Parent;
            for (; i < creg.MaxMutlityOptions; i++)
            {
                string opt = getOptionQuestionId(i);
                int index = optionhtml.IndexOf(string.Format("{0}", opt));
                if (index > -1)
                {
                    markups.Add(new MarkupPosition { ID = opt, StartIndex = index + 2 });
                    _currentCreateOptionIndex = i + 1;
                }
            }
            if (!string.IsNullOrEmpty(optionhtml))
            {
                markups.Add(new MarkupPosition { StartIndex = optionhtml.Length + 2 });
            }
            return markups;
        }
        private string getSubQuestionId(int index)
        {
            IList<string> questionList = ((QuestionComplexRegion)Parent).SubIDList;
            if (index < questionList.Count)
            {
                return questionList[index];
            }
            return "X";
        }

        private string getOptionQuestionId(int index)
        {
            IList<string> questionList = ((QuestionComplexRegion)Parent).OptionIDList;
            if (index < questionList.Count)
            {
                return questionList[index];
            }
            return "X";
        }
        internal void GetOption(XElement xElement, ref bool startOption)
        {
            string sHtmls = "";
            Parent.Parent.CombineTextAndImage(xElement, ref sHtmls, ref startOption);
            createOptions(sHtmls, getSelectOptionsMarkups(sHtmls));
        }

        /// <summary>
        /// Mirrors createSubQuestion with the two-character offset. With OptionIDList "A.", "B."
        /// and text "A.yesB.no", the starts are 2, 7 and 11, so the options are "yes" (7-2-2
        /// characters) and "no" (11-7-2).
        /// </summary>
        private void createOptions(string source, IList<MarkupPosition> markups)
        {
            for (int i = 0; i < markups.Count; i++)
            {
                if (!string.IsNullOrEmpty(markups[i].ID))
                {
                    SelectOption sub = new SelectOption();
                    sub.ID = markups[i].ID;
                    sub.Content = source.Substring(markups[i].StartIndex, markups[i + 1].StartIndex - markups[i].StartIndex - 2);
                    Options.Add(sub);
                }
            }
        }
        private string getOptionId(int index)
        {
            IList<string> questionList = ((QuestionComplexRegion)Parent).OptionIDList;
            if (index < questionList.Count)
            {
                return questionList[index];
            }
            return "X";
        }

        internal void GetMulitySelectOption(XElement xElement, ref bool startOption)
        {
            string sHtmls = "";
            Parent.Parent.CombineTextAndImage(xElement, ref sHtmls, ref startOption);
            createOptions(sHtmls, getMulitySelectOptionsMarkups(sHtmls));
        }

        public IList<InputArea> Inputs
        {
            get { return _inputs; }
            set { _inputs = value; }
        }

        /// <summary>
        /// The Start positions found in source are inserted into TitleHTML, so source must line up
        /// character for character with TitleHTML. Inputs is not cleared first, so areas from an
        /// earlier call are kept and inserted again.
        /// </summary>
        internal void addInputArea(string source)
        {
            findInputMarkup(source);
            insertInputArea(Inputs);            
        }

        /// <summary>
        /// Each run of consecutive underscores becomes one InputArea with inclusive Start and End:
        /// "a__b_" gives (1,2) and (4,4), and the last area is added after the loop because the
        /// text ends inside it. Every area in Inputs then gets a width: a string of that many
        /// underscores is measured in a 12-point font on a 1x1 scratch bitmap, and 40 is added.
        /// </summary>
        private void findInputMarkup(string source)
        {
            char[] array = source.ToCharArray();
            InputArea area = null;
            for(int i=0;i<array.Length;i++)
            {
                if(array[i].Equals('_'))
                {
                    if (area == null)
                    {
                        area = new InputArea();
                        area.Start = i;
                        area.End = i;
                    }
                    else
                    {
                        area.End = area.End + 1;
                    }
                }
                else
                {
                    if (area != null)
                    {
                        Inputs.Add(area);
                        area = null;
                    }
                }
            }
            if (area != null)
            {
                Inputs.Add(area);
            }
            Bitmap tempmap = new Bitmap(1, 1);
            Graphics graphics = Graphics.FromImage(tempmap);
            Font font = new Font("宋体", 12);
            StringFormat format = new StringFormat();
            string subString;
            foreach (InputArea item in Inputs)
            {
                subString = "";
                for(int i =item.Start;i<=item.End;i++)
                {
                    subString += "_";
                }
                SizeF sizef =  graphics.MeasureString(subString, font, int.MaxValue, format);
                item.Width = (int)sizef.Width + 40;
            }
            format.Dispose();
            font.Dispose();
            graphics.Dispose();
            tempmap.Dispose();


        }

        /// <summary>
        /// Insertion runs from the last area back to the first, so each tag lands after every
        /// position still to be used and their Start indexes stay valid. Tags are numbered from 1
        /// in Inputs order, and their ids combine the question ID with that number. Afterwards
        /// every underscore in TitleHTML is removed, so "x__y" with one area at 1 becomes
        /// "x&lt;input .../&gt;y".
        /// </summary>
        private void insertInputArea(IList<InputArea> inputs)
        {
            for (int i = inputs.Count - 1; i >= 0; i--)
            {
                TitleHTML = TitleHTML.Insert(inputs[i].Start, string.Format("<input type=\"input\" id=\"qid{0}blank{1}\" width=\"{2}\" />",ID, i+1, inputs[i].Width));
            }
            TitleHTML = TitleHTML.Replace("_","");
        }
        #endregion
    }
}
