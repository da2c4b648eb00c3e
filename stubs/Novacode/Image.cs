// Part of the stand-in for the DocX library (namespace Novacode): a picture of the document, with its size
// as placed in the document and the name of the file ImageSnaper writes for it.
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Novacode
{
    public class Image
    {
        private static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private static readonly XNamespace V = "urn:schemas-microsoft-com:vml";
        private static readonly XNamespace A = "http://schemas.openxmlformats.org/drawingml/2006/main";
        private static readonly XNamespace WP = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing";

        private readonly byte[] _bytes;

        internal Image(XDocument document, string id, string fileName, byte[] bytes)
        {
            Id = id;
            FileName = fileName;
            _bytes = bytes;
            measure(document);
        }

        public string Id { get; private set; }

        public string FileName { get; private set; }

        /// <summary>
        /// Pixel width as placed in the document, 0 when the picture is not placed.
        /// </summary>
        public int Width { get; private set; }

        public int Height { get; private set; }

        /// <summary>
        /// A sized WMF picture is written as .jpg, every other picture under its own name.
        /// </summary>
        public string FilenameByReplace
        {
            get
            {
                string extension = FileName.Substring(FileName.LastIndexOf('.') + 1);
                if (extension == "wmf" && Width != 0 && Height != 0)
                {
                    return FileName.Substring(0, FileName.LastIndexOf('.')) + ".jpg";
                }
                return FileName;
            }
        }

        public Stream GetStream(FileMode mode, FileAccess access)
        {
            return new MemoryStream(_bytes, false);
        }

        private void measure(XDocument document)
        {
            XElement imagedata = document.Descendants(V + "imagedata").FirstOrDefault(e => (string)e.Attribute(R + "id") == Id);
            if (imagedata != null && imagedata.Parent != null)
            {
                string style = (string)imagedata.Parent.Attribute("style") ?? "";
                Width = points(style, "width");
                Height = points(style, "height");
                return;
            }
            XElement blip = document.Descendants(A + "blip").FirstOrDefault(e => (string)e.Attribute(R + "embed") == Id);
            XElement extent = blip == null ? null : blip.Ancestors().Select(e => e.Element(WP + "extent")).FirstOrDefault(e => e != null);
            if (extent != null)
            {
                Width = (int)((long)extent.Attribute("cx") / 9525);
                Height = (int)((long)extent.Attribute("cy") / 9525);
            }
        }

        private static int points(string style, string name)
        {
            Match m = Regex.Match(style, name + @"\s*:\s*([0-9.]+)pt");
            return m.Success ? (int)(double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) * 96 / 72) : 0;
        }
    }
}
