// Part of the stand-in for the DocX library (namespace Novacode): the run formatting of inserted text.
using System.Drawing;
using System.Xml.Linq;

namespace Novacode
{
    /// <summary>
    /// Only colour, size and bold here; the DocX library's own Formatting class also has italic,
    /// font family and more.
    /// </summary>
    public class Formatting
    {
        public Color? FontColor { get; set; }

        public double? Size { get; set; }

        public bool? Bold { get; set; }

        internal XElement RunProperties()
        {
            XNamespace w = DocX.W;
            return new XElement(w + "rPr",
                Bold == true ? new XElement(w + "b") : null,
                FontColor.HasValue ? new XElement(w + "color", new XAttribute(w + "val", Hex(FontColor.Value))) : null,
                Size.HasValue ? new XElement(w + "sz", new XAttribute(w + "val", (int)(Size.Value * 2))) : null);
        }

        internal static string Hex(Color c)
        {
            return string.Format("{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
        }
    }
}
