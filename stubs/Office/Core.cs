// Part of the Office host stand-in: the Office core enums, the VSTO ribbon event arguments and task panes,
// and the two stdole picture types, with only the members the add-in uses.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
    }

    public enum MsoAutoShapeType
    {
        msoShapeMixed = -2,
        msoShapeNotPrimitive = 138,
    }

    public enum MsoShapeType
    {
        msoEmbeddedOLEObject = 7,
        msoOLEControlObject = 12,
        msoMedia = 16,
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public interface RibbonControlEventArgs
    {
    }
}

namespace Microsoft.Office.Tools
{
    public interface CustomTaskPane
    {
        UserControl Control { get; }
        string Title { get; }
        int Width { get; set; }
        bool Visible { get; set; }
    }

    public interface CustomTaskPaneCollection : IEnumerable<CustomTaskPane>
    {
        CustomTaskPane Add(UserControl control, string title);
    }
}

namespace stdole
{
    public interface StdPicture
    {
    }

    public interface IPictureDisp
    {
    }
}
