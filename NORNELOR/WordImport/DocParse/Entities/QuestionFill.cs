/*
 * Fill-in question that turns underscore runs into HTML input fields. addInputArea first records
 * each run of '_' in the given text as an InputArea with a measured pixel width. It then inserts
 * an input tag at each run's start in TitleHTML and strips the underscores. The constructor sets
 * the STLX and ZKG codes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace NORNELOR.WordImport.DocParse.Entities
{
    /// <summary>
    /// 填空
    /// </summary>
    public class QuestionFill : QuestionAbstract
    {


        private IList<InputArea> _inputs;

        public IList<InputArea> Inputs
        {
            get { return _inputs; }
            set { _inputs = value; }
        }

        public QuestionFill()
        {
            if (_inputs == null) { _inputs = new List<InputArea>(); }
            STLX = "02";
            ZKG = "02";
        }

        /// <summary>
        /// source must match TitleHTML character for character, because the positions found in it
        /// are used as indexes into TitleHTML. Inputs also keeps whatever earlier calls added.
        /// </summary>
        internal void addInputArea(string source)
        {

            findInputMarkup(source);
            insertInputArea(Inputs);

        }

        /// <summary>
        /// 标识填空区域
        /// </summary>
        /// <param name="source"></param>
        private void findInputMarkup(string source)
        {
            char[] chars = source.ToCharArray();
            InputArea refInput = null;
            // Consecutive underscores grow one run, and any other character closes it; a run that
            // reaches the end is added after the loop. "ab___c_" gives the runs 2 to 4 and 6 to 6.
            for (int i = 0; i < chars.Length; i++)
            {

                if (chars[i].Equals('_'))
                {
                    if (refInput == null)
                    {
                        refInput = new InputArea();
                        refInput.Start = i;
                        refInput.End = i;
                    }
                    else
                    {
                        refInput.End += 1;
                    }
                }
                else
                {
                    if (refInput != null)
                    {
                        Inputs.Add(refInput);
                        refInput = null;
                    }
                }

            }
            if (refInput != null)
            {
                Inputs.Add(refInput);
            }
            // Widths are measured with the named 12-point font on the Graphics of a 1 by 1 bitmap.
            Bitmap bmp = new Bitmap(1, 1);
            Graphics g = Graphics.FromImage(bmp);
            Font font = new Font("宋体", 12, FontStyle.Regular);
            StringFormat format = new StringFormat();
            foreach (InputArea input in Inputs)
            {
                string text = "";
                // Builds as many underscores as the run holds. The measured width gets 40 pixels
                // added.
                for (int i = input.Start; i <= input.End; i++)
                {
                    text += "_";
                }
                SizeF textSize = g.MeasureString(text, font, int.MaxValue, format);
                input.Width = (int)textSize.Width + 40;
            }
            format.Dispose();
            font.Dispose();
            g.Dispose();
            bmp.Dispose();
        }

        /// <summary>
        /// 在题型里面插入填空区域
        /// </summary>
        /// <param name="inputs"></param>
        private void insertInputArea(IList<InputArea> inputs)
        {
            // Inserts from the last run backwards, so each tag leaves the earlier Start indexes
            // unchanged; going forwards, each tag would shift every later run. Blanks are numbered
            // from 1 in text order, giving ids like qid7blank1.
            for (int i = inputs.Count - 1; i >= 0; i--)
            {
                TitleHTML = TitleHTML.Insert(inputs[i].Start, string.Format("<input type=\"input\" id=\"qid{0}blank{1}\" width=\"{2}\" />", this.ID, (i + 1), inputs[i].Width));
            }
            // Then removes every underscore left in TitleHTML, not only those of the runs.
            TitleHTML = TitleHTML.Replace("_", "");
        }
    }
}
