// Part of the Office host stand-in: a plain Word. A document is a list of characters, each with its colour,
// boldness and, for an inline shape, the shape; paragraphs end with '\r'. Ranges are character offsets that
// follow the edits. Documents open from and save to .docx (paragraphs of runs: text, colour, bold, and
// inline pictures, which become picture shapes; players are not saved).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.Office.Interop.Word;

namespace OfficeStandIn
{
    public class WordApp : Application
    {
        private WordDoc _document;

        public WordApp(WordDoc document)
        {
            _document = document;
        }

        public Document ActiveDocument
        {
            get
            {
                if (_document == null)
                {
                    throw new System.Runtime.InteropServices.COMException("没有打开的文档。");
                }
                return _document;
            }
        }

        public Selection Selection
        {
            get { return ((WordDoc)ActiveDocument).Selection; }
        }
    }

    public class WordDoc : Document
    {
        internal struct Cell
        {
            public char Ch;
            public WdColor Color;
            public int Bold;
            public WordInlineShape Shape;
        }

        internal readonly object Sync = new object();
        internal readonly List<Cell> Cells = new List<Cell>();
        private readonly List<WeakReference> _ranges = new List<WeakReference>();

        public WordDoc(string fullName)
        {
            FullName = fullName ?? "";
            Cells.Add(new Cell { Ch = '\r' });
            Selection = new WordSelection(this);
        }

        /// <summary>
        /// Opens a .docx; a path with no file gives a new empty document of that name.
        /// </summary>
        public static WordDoc Open(string path)
        {
            WordDoc doc = new WordDoc(path);
            if (System.IO.File.Exists(path))
            {
                doc.InsertParagraphs(0, DocxPackage.Read(path));
            }
            return doc;
        }

        public WordSelection Selection { get; private set; }

        public string FullName { get; private set; }

        public string Path
        {
            get { return FullName.Contains(System.IO.Path.DirectorySeparatorChar) ? System.IO.Path.GetDirectoryName(FullName) : ""; }
        }

        public string Name
        {
            get { return System.IO.Path.GetFileName(FullName); }
        }

        public bool FormsDesign { get; private set; }

        public string Text
        {
            get { lock (Sync) { return new string(Cells.Select(c => c.Ch).ToArray()); } }
        }

        public IList<WordInlineShape> Shapes
        {
            get { lock (Sync) { return Cells.Where(c => c.Shape != null).Select(c => c.Shape).ToList(); } }
        }

        /// <summary>
        /// The text of each paragraph with its runs of colour and boldness, and its pictures.
        /// </summary>
        public IList<IList<DocxPackage.Run>> Paragraphs()
        {
            lock (Sync)
            {
                List<IList<DocxPackage.Run>> paragraphs = new List<IList<DocxPackage.Run>>();
                List<DocxPackage.Run> runs = new List<DocxPackage.Run>();
                foreach (Cell c in Cells)
                {
                    if (c.Ch == '\r')
                    {
                        paragraphs.Add(runs);
                        runs = new List<DocxPackage.Run>();
                        continue;
                    }
                    if (c.Shape != null)
                    {
                        if (c.Shape.ProgID == null)
                        {
                            runs.Add(new DocxPackage.Run { Picture = c.Shape.Picture() });
                        }
                        continue;
                    }
                    DocxPackage.Run last = runs.LastOrDefault();
                    if (last != null && last.Picture == null && last.Color == c.Color && last.Bold == c.Bold)
                    {
                        last.Text += c.Ch;
                    }
                    else
                    {
                        runs.Add(new DocxPackage.Run { Text = c.Ch.ToString(), Color = c.Color, Bold = c.Bold });
                    }
                }
                return paragraphs;
            }
        }

        public Range Range(ref object Start, ref object End)
        {
            lock (Sync)
            {
                int start = Start is int ? (int)Start : 0;
                int end = End is int ? (int)End : Cells.Count;
                return new WordRange(this, start, end);
            }
        }

        public void ToggleFormsDesign()
        {
            FormsDesign = !FormsDesign;
        }

        public void Save()
        {
            DocxPackage.Write(FullName, Paragraphs());
        }

        internal void Track(WordRange range)
        {
            lock (Sync)
            {
                _ranges.RemoveAll(r => !r.IsAlive);
                _ranges.Add(new WeakReference(range));
            }
        }

        private IEnumerable<WordRange> liveRanges()
        {
            return _ranges.Select(r => r.Target as WordRange).Where(r => r != null);
        }

        /// <summary>
        /// Text goes in before the character at pos; a range that starts at pos stays before it.
        /// "\r\n" and "\n" are paragraph breaks.
        /// </summary>
        internal int Insert(int pos, string text, WdColor color = WdColor.wdColorBlack, int bold = 0, WordInlineShape shape = null)
        {
            lock (Sync)
            {
                string normal = text.Replace("\r\n", "\r").Replace('\n', '\r');
                Cells.InsertRange(pos, normal.Select(ch => new Cell { Ch = ch, Color = color, Bold = bold, Shape = shape }));
                foreach (WordRange r in liveRanges())
                {
                    if (r.StartAt > pos) r.StartAt += normal.Length;
                    if (r.EndAt > pos) r.EndAt += normal.Length;
                }
                return normal.Length;
            }
        }

        internal int InsertParagraphs(int pos, IList<IList<DocxPackage.Run>> paragraphs)
        {
            int at = pos;
            bool atEnd = pos >= Cells.Count - 1;
            for (int i = 0; i < paragraphs.Count; i++)
            {
                foreach (DocxPackage.Run run in paragraphs[i])
                {
                    at += run.Picture != null ? Insert(at, "\u0001", shape: new WordInlineShape(this, run.Picture)) : Insert(at, run.Text, run.Color, run.Bold);
                }
                if (i < paragraphs.Count - 1 || !atEnd)
                {
                    at += Insert(at, "\r");
                }
            }
            return at - pos;
        }

        internal void Delete(int start, int end)
        {
            lock (Sync)
            {
                end = Math.Min(end, Cells.Count - 1);
                if (end <= start)
                {
                    return;
                }
                Cells.RemoveRange(start, end - start);
                foreach (WordRange r in liveRanges())
                {
                    r.StartAt = r.StartAt > end ? r.StartAt - (end - start) : Math.Min(r.StartAt, start);
                    r.EndAt = r.EndAt > end ? r.EndAt - (end - start) : Math.Min(r.EndAt, start);
                }
            }
        }

        internal void Format(int start, int end, WdColor? color, int? bold)
        {
            lock (Sync)
            {
                for (int i = start; i < end && i < Cells.Count; i++)
                {
                    Cell c = Cells[i];
                    if (color.HasValue) c.Color = color.Value;
                    if (bold.HasValue) c.Bold = bold.Value;
                    Cells[i] = c;
                }
            }
        }

        internal int ParagraphStart(int pos)
        {
            int i = Math.Min(pos, Cells.Count - 1) - 1;
            while (i >= 0 && Cells[i].Ch != '\r') i--;
            return i + 1;
        }

        internal int ParagraphEnd(int pos)
        {
            int i = Math.Min(pos, Cells.Count - 1);
            while (Cells[i].Ch != '\r') i++;
            return i + 1;
        }
    }

    public class WordRange : Range, Font, Find
    {
        private readonly WordDoc _doc;
        internal int StartAt;
        internal int EndAt;

        internal WordRange(WordDoc doc, int start, int end)
        {
            _doc = doc;
            StartAt = start;
            EndAt = end;
            doc.Track(this);
        }

        public string Text
        {
            get { lock (_doc.Sync) { return new string(_doc.Cells.Skip(StartAt).Take(EndAt - StartAt).Select(c => c.Ch).ToArray()); } }
        }

        public int Start { get { return StartAt; } }

        public int End { get { return EndAt; } }

        public Find Find { get { return this; } }

        public Font Font { get { return this; } }

        public void InsertBefore(string Text)
        {
            int length = _doc.Insert(StartAt, Text);
            EndAt = Math.Max(EndAt, StartAt) + length;
        }

        public void Collapse(ref object Direction)
        {
            if (Direction is WdCollapseDirection && (WdCollapseDirection)Direction == WdCollapseDirection.wdCollapseEnd)
                StartAt = EndAt;
            else
                EndAt = StartAt;
        }

        public void Select()
        {
            _doc.Selection.StartAt = StartAt;
            _doc.Selection.EndAt = EndAt;
        }

        public int Delete(ref object Unit, ref object Count)
        {
            // Unit is ignored, so a collapsed range deletes Count characters. The result is 1
            // whatever was removed, while Word deletes by the given unit and returns the number of
            // units deleted.
            int end = StartAt == EndAt ? StartAt + (Count is int ? (int)Count : 1) : EndAt;
            _doc.Delete(StartAt, end);
            EndAt = StartAt;
            return 1;
        }

        WdColor Font.Color
        {
            // For a range of mixed colours this gives the first character's colour, where Word
            // gives wdUndefined.
            get { lock (_doc.Sync) { return StartAt < _doc.Cells.Count ? _doc.Cells[StartAt].Color : WdColor.wdColorBlack; } }
            set { _doc.Format(StartAt, EndAt, value, null); }
        }

        int Font.Bold
        {
            // For a range of mixed boldness this gives the first character's boldness, where Word
            // gives wdUndefined.
            get { lock (_doc.Sync) { return StartAt < _doc.Cells.Count ? _doc.Cells[StartAt].Bold : 0; } }
            set { _doc.Format(StartAt, EndAt, null, value); }
        }

        string Find.Text { get; set; }

        /// <summary>
        /// On a hit the range becomes the found text.
        /// </summary>
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl)
        {
            // Only FindText, or Find.Text when FindText is not a string, is used, and the search
            // is ordinal and stays within the range. Word honours MatchCase, Wrap, Replace and the
            // other options, and with Replace it also replaces the hit; here they are all ignored.
            string what = FindText as string ?? ((Find)this).Text;
            int index = string.IsNullOrEmpty(what) ? -1 : Text.IndexOf(what, StringComparison.Ordinal);
            if (index < 0)
            {
                return false;
            }
            StartAt += index;
            EndAt = StartAt + what.Length;
            return true;
        }
    }

    public class WordSelection : WordRange, Selection, InlineShapes, Paragraphs
    {
        private readonly WordDoc _doc;

        internal WordSelection(WordDoc doc) : base(doc, 0, 0)
        {
            _doc = doc;
        }

        public Range Range
        {
            get { return new WordRange(_doc, StartAt, EndAt); }
        }

        public InlineShapes InlineShapes { get { return this; } }

        public Paragraphs Paragraphs { get { return this; } }

        public int HomeKey(ref object Unit, ref object Extend)
        {
            // Unit and Extend are ignored, so the selection always collapses to the start of its
            // paragraph. Word moves to the start of the displayed line and, with wdExtend, keeps
            // the other end.
            int old = StartAt;
            StartAt = EndAt = _doc.ParagraphStart(StartAt);
            return old - StartAt;
        }

        public int MoveEnd(ref object Unit, ref object Count)
        {
            int count = Count is int ? (int)Count : 1;
            int old = EndAt;
            // A wdLine here is a whole paragraph, not a displayed line as in Word.
            if (Unit is WdUnits && (WdUnits)Unit == WdUnits.wdLine)
            {
                for (int i = 0; i < count; i++) EndAt = _doc.ParagraphEnd(EndAt);
            }
            else
            {
                EndAt = Math.Max(StartAt, Math.Min(EndAt + count, _doc.Cells.Count));
            }
            return EndAt - old;
        }

        public int MoveDown(ref object Unit, ref object Count, ref object Extend)
        {
            int count = Count is int ? (int)Count : 1;
            // Lines are paragraphs here too. The requested count is returned even when the last
            // paragraph stops the move, while Word returns how far it moved.
            for (int i = 0; i < count && _doc.ParagraphEnd(StartAt) < _doc.Cells.Count; i++)
            {
                StartAt = _doc.ParagraphEnd(StartAt);
            }
            EndAt = StartAt;
            return count;
        }

        public void InsertFile(string FileName, ref object Range, ref object ConfirmConversions, ref object Link, ref object Attachment)
        {
            // Only a .docx is read, and Range, ConfirmConversions, Link and Attachment have no
            // effect. Word uses Range to insert just a named part of the file and Link to insert
            // it as a linked field.
            _doc.InsertParagraphs(StartAt, DocxPackage.Read(FileName));
        }

        /// <summary>
        /// Counts every shape in the document, not only those inside the selection as Word does.
        /// </summary>
        int InlineShapes.Count { get { return _doc.Shapes.Count; } }

        public InlineShape AddOLEControl(ref object ClassType, ref object Range)
        {
            return addShape(new WordInlineShape(_doc, (string)ClassType, null, Players.Create((string)ClassType)), Range);
        }

        public InlineShape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range)
        {
            // The file is not read here, so Width and Height stay 0 and the bytes are read only on
            // save. Word gives the shape the picture's size at once. LinkToFile and
            // SaveWithDocument are ignored.
            return addShape(new WordInlineShape(_doc, null, FileName, null), Range);
        }

        private InlineShape addShape(WordInlineShape shape, object range)
        {
            WordRange at = range as WordRange ?? this;
            _doc.Insert(at.StartAt, "\u0001", shape: shape);
            return shape;
        }

        private IList<int> paragraphStarts()
        {
            List<int> starts = new List<int>();
            int p = _doc.ParagraphStart(StartAt);
            do
            {
                starts.Add(p);
                p = _doc.ParagraphEnd(p);
            } while (p < EndAt && p < _doc.Cells.Count);
            return starts;
        }

        int Paragraphs.Count { get { lock (_doc.Sync) { return paragraphStarts().Count; } } }

        Paragraph Paragraphs.this[int Index]
        {
            get
            {
                lock (_doc.Sync)
                {
                    int start = paragraphStarts()[Index - 1];
                    return new WordParagraph(new WordRange(_doc, start, _doc.ParagraphEnd(start)));
                }
            }
        }
    }

    public class WordParagraph : Paragraph
    {
        internal WordParagraph(Range range)
        {
            Range = range;
        }

        public Range Range { get; private set; }
    }

    public class WordInlineShape : InlineShape, OLEFormat
    {
        private readonly WordDoc _doc;
        private readonly DocxPackage.Picture _picture;

        internal WordInlineShape(WordDoc doc, string progID, string fileName, object player)
        {
            _doc = doc;
            ProgID = progID;
            FileName = fileName;
            Object = player;
        }

        /// <summary>
        /// A picture read from a document.
        /// </summary>
        internal WordInlineShape(WordDoc doc, DocxPackage.Picture picture) : this(doc, null, null, null)
        {
            _picture = picture;
            Width = picture.Width;
            Height = picture.Height;
        }

        /// <summary>
        /// The picture at the shape's size: its bytes from the document it was read from, or from FileName.
        /// </summary>
        internal DocxPackage.Picture Picture()
        {
            return new DocxPackage.Picture
            {
                Bytes = _picture != null ? _picture.Bytes : System.IO.File.ReadAllBytes(FileName),
                Extension = _picture != null ? _picture.Extension : System.IO.Path.GetExtension(FileName),
                Width = Width,
                Height = Height,
            };
        }

        /// <summary>
        /// The picture file of a picture, null for a control.
        /// </summary>
        public string FileName { get; private set; }

        public string ProgID { get; private set; }

        public object Object { get; private set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public string AlternativeText { get; set; }

        public OLEFormat OLEFormat { get { return this; } }

        public void Select()
        {
            lock (_doc.Sync)
            {
                int at = _doc.Cells.FindIndex(c => c.Shape == this);
                _doc.Selection.StartAt = at;
                _doc.Selection.EndAt = at + 1;
            }
        }
    }
}
