// Part of the Office host stand-in: the Word interop types the add-in calls, with the shapes of the real
// interop assembly ([ComImport] interfaces, so that omitted and by-value arguments compile as they do there).
// WordStandIn.cs implements them over a plain document model.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Only five of Word's WdColor members are declared, so any other colour exists here only as a
    /// cast int, as colours read from a docx are.
    /// </summary>
    public enum WdColor
    {
        wdColorAutomatic = -16777216,
        wdColorBlack = 0,
        wdColorGreen = 32768,
        wdColorSeaGreen = 6723891,
        wdColorBlue = 16711680,
    }

    public enum WdUnits
    {
        wdCharacter = 1,
        wdLine = 5,
    }

    public enum WdCollapseDirection
    {
        wdCollapseEnd = 0,
        wdCollapseStart = 1,
    }

    [ComImport, Guid("00020970-0000-0000-C000-000000000046")]
    public interface _Application
    {
        Document ActiveDocument { get; }
        Selection Selection { get; }
    }

    [ComImport, Guid("00020970-0000-0000-C000-000000000047")]
    public interface Application : _Application
    {
    }

    [ComImport, Guid("0002096B-0000-0000-C000-000000000046")]
    public interface Document
    {
        string Path { get; }
        string Name { get; }
        string FullName { get; }
        Range Range([Optional] ref object Start, [Optional] ref object End);
        void ToggleFormsDesign();
        void Save();
    }

    [ComImport, Guid("00020975-0000-0000-C000-000000000046")]
    public interface Selection
    {
        Range Range { get; }
        InlineShapes InlineShapes { get; }
        Paragraphs Paragraphs { get; }
        int HomeKey([Optional] ref object Unit, [Optional] ref object Extend);
        int MoveEnd([Optional] ref object Unit, [Optional] ref object Count);
        int MoveDown([Optional] ref object Unit, [Optional] ref object Count, [Optional] ref object Extend);
        void InsertFile(string FileName, [Optional] ref object Range, [Optional] ref object ConfirmConversions, [Optional] ref object Link, [Optional] ref object Attachment);
    }

    [ComImport, Guid("0002095E-0000-0000-C000-000000000046")]
    public interface Range
    {
        string Text { get; }
        int Start { get; }
        int End { get; }
        Find Find { get; }
        Font Font { get; }
        void InsertBefore(string Text);
        void Collapse([Optional] ref object Direction);
        void Select();
        int Delete([Optional] ref object Unit, [Optional] ref object Count);
    }

    [ComImport, Guid("00020952-0000-0000-C000-000000000046")]
    public interface Font
    {
        WdColor Color { get; set; }
        int Bold { get; set; }
    }

    [ComImport, Guid("000209B0-0000-0000-C000-000000000046")]
    public interface Find
    {
        string Text { get; set; }
        bool Execute([Optional] ref object FindText, [Optional] ref object MatchCase, [Optional] ref object MatchWholeWord,
            [Optional] ref object MatchWildcards, [Optional] ref object MatchSoundsLike, [Optional] ref object MatchAllWordForms,
            [Optional] ref object Forward, [Optional] ref object Wrap, [Optional] ref object Format, [Optional] ref object ReplaceWith,
            [Optional] ref object Replace, [Optional] ref object MatchKashida, [Optional] ref object MatchDiacritics,
            [Optional] ref object MatchAlefHamza, [Optional] ref object MatchControl);
    }

    [ComImport, Guid("00020958-0000-0000-C000-000000000046")]
    public interface Paragraphs
    {
        int Count { get; }
        Paragraph this[int Index] { get; }
    }

    [ComImport, Guid("00020957-0000-0000-C000-000000000046")]
    public interface Paragraph
    {
        Range Range { get; }
    }

    [ComImport, Guid("000209A9-0000-0000-C000-000000000046")]
    public interface InlineShapes
    {
        int Count { get; }
        InlineShape AddOLEControl([Optional] ref object ClassType, [Optional] ref object Range);
        InlineShape AddPicture(string FileName, [Optional] ref object LinkToFile, [Optional] ref object SaveWithDocument, [Optional] ref object Range);
    }

    [ComImport, Guid("000209A8-0000-0000-C000-000000000046")]
    public interface InlineShape
    {
        float Width { get; set; }
        float Height { get; set; }
        OLEFormat OLEFormat { get; }
        string AlternativeText { get; set; }
        void Select();
    }

    [ComImport, Guid("00020933-0000-0000-C000-000000000046")]
    public interface OLEFormat
    {
        object Object { get; }
        string ProgID { get; }
    }
}
