// Part of the Office host stand-in: the PowerPoint interop types the add-in calls, and a plain PowerPoint
// behind them: one window on a presentation of slides, one of them selected, each a list of shapes.
using System;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSelectionType
    {
        ppSelectionNone = 0,
        ppSelectionSlides = 1,
    }

    public interface _Application
    {
        Presentation ActivePresentation { get; }
    }

    public interface Application : _Application
    {
    }

    public interface Presentation
    {
        DocumentWindows Windows { get; }
        Slides Slides { get; }
        PageSetup PageSetup { get; }
    }

    public interface DocumentWindows
    {
        DocumentWindow this[int Index] { get; }
    }

    public interface DocumentWindow
    {
        Selection Selection { get; }
        View View { get; }
    }

    public interface Selection
    {
        PpSelectionType Type { get; }
        SlideRange SlideRange { get; }
    }

    public interface SlideRange
    {
        Shapes Shapes { get; }
    }

    public interface View
    {
        Slide Slide { get; }
    }

    public interface Slide
    {
        Shapes Shapes { get; }
    }

    public interface Slides
    {
        int Count { get; }
    }

    public interface PageSetup
    {
        float SlideWidth { get; }
        float SlideHeight { get; }
    }

    public interface Shapes
    {
        int Count { get; }
        Shape this[object Index] { get; }
        Shape AddOLEObject(float Left = 0, float Top = 0, float Width = -1, float Height = -1, string ClassName = "", string FileName = "",
            MsoTriState DisplayAsIcon = MsoTriState.msoFalse, string IconFileName = "", int IconIndex = 0, string IconLabel = "",
            MsoTriState Link = MsoTriState.msoFalse);
        Shape AddMediaObject2(string FileName, MsoTriState LinkToFile = MsoTriState.msoFalse, MsoTriState SaveWithDocument = MsoTriState.msoTrue,
            float Left = 0, float Top = 0, float Width = -1, float Height = -1);
    }

    public interface Shape
    {
        string AlternativeText { get; set; }
        float Width { get; set; }
        float Height { get; set; }
        OLEFormat OLEFormat { get; }
        MsoAutoShapeType AutoShapeType { get; }
        MsoShapeType Type { get; }
        void Delete();
    }

    public interface OLEFormat
    {
        object Object { get; }
    }
}

namespace OfficeStandIn
{
    public class PptApp : Application, Presentation, DocumentWindows, DocumentWindow, Selection, View, Slides, PageSetup
    {
        private readonly List<PptSlide> _slides = new List<PptSlide>();

        /// <summary>
        /// A presentation of the given number of slides, the first selected when there is one.
        /// </summary>
        public PptApp(int slides)
        {
            for (int i = 0; i < slides; i++)
            {
                _slides.Add(new PptSlide());
            }
            SelectedSlide = slides > 0 ? _slides[0] : null;
        }

        public PptSlide SelectedSlide { get; set; }

        public IList<PptSlide> AllSlides { get { return _slides; } }

        public Presentation ActivePresentation { get { return this; } }
        public DocumentWindows Windows { get { return this; } }
        public Slides Slides { get { return this; } }
        public PageSetup PageSetup { get { return this; } }
        /// <summary>
        /// Every Index gives this same window; PowerPoint throws for an index beyond its open
        /// windows.
        /// </summary>
        public DocumentWindow this[int Index] { get { return this; } }
        Selection DocumentWindow.Selection { get { return this; } }
        public View View { get { return this; } }
        public PpSelectionType Type { get { return SelectedSlide == null ? PpSelectionType.ppSelectionNone : PpSelectionType.ppSelectionSlides; } }
        public SlideRange SlideRange { get { return selected(); } }
        public Slide Slide { get { return selected(); } }
        public int Count { get { return _slides.Count; } }
        /// <summary>
        /// The slide size is fixed at 720 by 540 points whatever the presentation; PowerPoint
        /// reports the presentation's own page setup.
        /// </summary>
        public float SlideWidth { get { return 720; } }
        public float SlideHeight { get { return 540; } }

        private PptSlide selected()
        {
            if (SelectedSlide == null)
            {
                throw new System.Runtime.InteropServices.COMException("没有选中的幻灯片。");
            }
            return SelectedSlide;
        }
    }

    public class PptSlide : Slide, SlideRange, Shapes
    {
        public readonly List<PptShape> Items = new List<PptShape>();

        public Shapes Shapes { get { return this; } }
        public int Count { get { return Items.Count; } }
        /// <summary>
        /// Only a 1-based int index works here, and a shape's name fails this cast with an
        /// InvalidCastException; PowerPoint's Shapes also accepts a name.
        /// </summary>
        public Shape this[object Index] { get { return Items[(int)Index - 1]; } }

        public Shape AddOLEObject(float Left, float Top, float Width, float Height, string ClassName, string FileName,
            MsoTriState DisplayAsIcon, string IconFileName, int IconIndex, string IconLabel, MsoTriState Link)
        {
            // The -1 defaults for Width and Height are stored as given, whereas PowerPoint sizes
            // the object itself. Any ClassName other than the two players makes Players.Create
            // throw a COMException, whereas PowerPoint accepts any registered control.
            return add(new PptShape(this, string.IsNullOrEmpty(ClassName) ? null : Players.Create(ClassName)) { ClassName = ClassName, FileName = FileName, Left = Left, Top = Top, Width = Width, Height = Height });
        }

        public Shape AddMediaObject2(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            return add(new PptShape(this, null) { FileName = FileName, IsMedia = true, Left = Left, Top = Top, Width = Width, Height = Height });
        }

        private Shape add(PptShape shape)
        {
            Items.Add(shape);
            return shape;
        }
    }

    public class PptShape : Shape, OLEFormat
    {
        private readonly PptSlide _slide;

        internal PptShape(PptSlide slide, object player)
        {
            _slide = slide;
            Object = player;
        }

        public string ClassName { get; set; }
        public string FileName { get; set; }
        public bool IsMedia { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public string AlternativeText { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public object Object { get; private set; }
        public OLEFormat OLEFormat { get { return this; } }
        /// <summary>
        /// As in PowerPoint, media, embedded files and ActiveX controls are no autoshape.
        /// </summary>
        public MsoAutoShapeType AutoShapeType { get { return MsoAutoShapeType.msoShapeNotPrimitive; } }
        public MsoShapeType Type { get { return IsMedia ? MsoShapeType.msoMedia : Object != null ? MsoShapeType.msoOLEControlObject : MsoShapeType.msoEmbeddedOLEObject; } }

        public void Delete()
        {
            _slide.Items.Remove(this);
        }
    }
}
