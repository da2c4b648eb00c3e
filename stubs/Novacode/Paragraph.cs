// Part of the stand-in for the DocX library (namespace Novacode): a paragraph over the live w:p element.
// Its text is read from the XML on every call; inserted text is a run of its own.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Novacode
{
    public class Paragraph : DocXElement
    {
        private static readonly XNamespace W = DocX.W;
        private List<XElement> _lastAppended = new List<XElement>();

        internal Paragraph(XElement xml)
        {
            Xml = xml;
        }

        /// <summary>
        /// w:t gives its text, w:tab a tab and w:br a line break.
        /// </summary>
        public string Text
        {
            get
            {
                StringBuilder text = new StringBuilder();
                foreach (XElement e in textElements())
                {
                    text.Append(textOf(e));
                }
                return text.ToString();
            }
        }

        /// <summary>
        /// trackChanges is ignored here, and the text always goes in as a plain run; DocX with
        /// trackChanges set wraps the inserted run in a w:ins revision.
        /// </summary>
        public void InsertText(int index, string value, bool trackChanges, Formatting formatting)
        {
            if (index < 0 || index > Text.Length)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            if (string.IsNullOrEmpty(value))
            {
                return;
            }
            int start = 0;
            foreach (XElement e in textElements())
            {
                int length = textOf(e).Length;
                if (index < start + length)
                {
                    XElement run = e.Parent;
                    XElement after = split(run, e, index - start);
                    after.AddBeforeSelf(newRun(value, formatting, run.Element(W + "rPr")));
                    return;
                }
                start += length;
            }
            XElement last = Xml.Descendants(W + "r").LastOrDefault();
            Xml.Add(newRun(value, formatting, last == null ? null : last.Element(W + "rPr")));
        }

        /// <summary>
        /// trackChanges is ignored here, and the text is always deleted outright; DocX with
        /// trackChanges set keeps the removed text inside a w:del revision.
        /// </summary>
        public void RemoveText(int index, int count, bool trackChanges)
        {
            int start = 0;
            foreach (XElement e in textElements().ToList())
            {
                int length = textOf(e).Length;
                int from = Math.Max(index, start) - start;
                int to = Math.Min(index + count, start + length) - start;
                if (from < to)
                {
                    if (e.Name == W + "t" && to - from < length)
                    {
                        e.Value = e.Value.Remove(from, to - from);
                    }
                    else
                    {
                        XElement run = e.Parent;
                        e.Remove();
                        if (!run.Elements().Any(c => c.Name != W + "rPr"))
                        {
                            run.Remove();
                        }
                    }
                }
                start += length;
            }
        }

        public Paragraph Append(string text)
        {
            XElement run = newRun(text, null, null);
            Xml.Add(run);
            _lastAppended = new List<XElement> { run };
            return this;
        }

        public Paragraph Color(System.Drawing.Color c)
        {
            return format(new XElement(W + "color", new XAttribute(W + "val", Formatting.Hex(c))));
        }

        public Paragraph FontSize(double fontSize)
        {
            string halfPoints = ((int)(fontSize * 2)).ToString();
            format(new XElement(W + "sz", new XAttribute(W + "val", halfPoints)));
            return format(new XElement(W + "szCs", new XAttribute(W + "val", halfPoints)));
        }

        public Paragraph Bold()
        {
            return format(new XElement(W + "b"));
        }

        private Paragraph format(XElement property)
        {
            foreach (XElement run in _lastAppended)
            {
                XElement rPr = run.Element(W + "rPr");
                if (rPr == null)
                {
                    rPr = new XElement(W + "rPr");
                    run.AddFirst(rPr);
                }
                rPr.Elements(property.Name).Remove();
                rPr.Add(property);
            }
            return this;
        }

        private IEnumerable<XElement> textElements()
        {
            return Xml.Descendants().Where(e => (e.Name == W + "t" || e.Name == W + "tab" || e.Name == W + "br") && e.Parent.Name == W + "r"
                && e.Ancestors(W + "p").First() == Xml);
        }

        private static string textOf(XElement e)
        {
            return e.Name == W + "t" ? e.Value : e.Name == W + "tab" ? "\t" : "\n";
        }

        /// <summary>
        /// Cuts the run before the offset-th character of element e and returns the second half.
        /// </summary>
        private static XElement split(XElement run, XElement e, int offset)
        {
            XElement rPr = run.Element(W + "rPr");
            List<XElement> children = run.Elements().Where(c => c.Name != W + "rPr").ToList();
            int at = children.IndexOf(e);
            List<XElement> first = children.Take(at).Select(c => new XElement(c)).ToList();
            List<XElement> second = children.Skip(at).Select(c => new XElement(c)).ToList();
            if (offset > 0)
            {
                first.Add(textElement(e.Value.Substring(0, offset)));
                second[0] = textElement(e.Value.Substring(offset));
            }
            XElement after = new XElement(W + "r", run.Attributes(), rPr == null ? null : new XElement(rPr), second);
            run.AddAfterSelf(after);
            if (first.Count == 0)
            {
                run.Remove();
            }
            else
            {
                run.ReplaceNodes(rPr == null ? null : new XElement(rPr), first);
            }
            return after;
        }

        private static XElement newRun(string value, Formatting formatting, XElement rPr)
        {
            XElement properties = formatting != null ? formatting.RunProperties() : rPr == null ? null : new XElement(rPr);
            return new XElement(W + "r", properties, textElement(value));
        }

        private static XElement textElement(string value)
        {
            return new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), value);
        }
    }
}
