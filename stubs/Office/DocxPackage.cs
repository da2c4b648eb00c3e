// Part of the Office host stand-in: reads and writes the paragraphs of a .docx as runs of text, colour
// and boldness, and inline pictures (w:drawing or w:pict read, w:drawing written, with their media parts),
// which is all the stand-in's document model holds.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.Office.Interop.Word;

namespace OfficeStandIn
{
    public static class DocxPackage
    {
        private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        private static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private static readonly XNamespace A = "http://schemas.openxmlformats.org/drawingml/2006/main";
        private static readonly XNamespace WP = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing";
        private static readonly XNamespace PIC = "http://schemas.openxmlformats.org/drawingml/2006/picture";
        private static readonly XNamespace V = "urn:schemas-microsoft-com:vml";
        private static readonly XNamespace Rel = "http://schemas.openxmlformats.org/package/2006/relationships";
        private const int EmuPerPoint = 12700;

        public class Run
        {
            public string Text;
            public WdColor Color;
            public int Bold;
            /// <summary>
            /// Set for a picture run, which has no text.
            /// </summary>
            public Picture Picture;
        }

        /// <summary>
        /// A picture as placed: the bytes and extension (".png") of its media part, its size in points.
        /// </summary>
        public class Picture
        {
            public byte[] Bytes;
            public string Extension;
            public float Width;
            public float Height;
        }

        public static IList<IList<Run>> Read(string path)
        {
            List<IList<Run>> paragraphs = new List<IList<Run>>();
            using (ZipArchive zip = ZipFile.OpenRead(path))
            {
                XDocument document = load(zip, "word/document.xml");
                XDocument rels = load(zip, "word/_rels/document.xml.rels");
                foreach (XElement p in document.Root.Element(W + "body").Descendants(W + "p").Where(p => !p.Ancestors(W + "p").Any()))
                {
                    paragraphs.Add(p.Descendants(W + "r").Select(r => readRun(zip, rels, r)).Where(r => r != null).ToList());
                }
            }
            return paragraphs;
        }

        private static XDocument load(ZipArchive zip, string name)
        {
            ZipArchiveEntry entry = zip.GetEntry(name);
            if (entry == null)
            {
                return null;
            }
            using (Stream stream = entry.Open())
            {
                return XDocument.Load(stream);
            }
        }

        /// <summary>
        /// A picture run (a:blip r:embed in w:drawing, v:imagedata r:id in w:pict), a text run, or null for a run with neither.
        /// </summary>
        private static Run readRun(ZipArchive zip, XDocument rels, XElement r)
        {
            XElement blip = r.Descendants(A + "blip").FirstOrDefault();
            XElement imagedata = r.Descendants(V + "imagedata").FirstOrDefault();
            string id = blip != null ? (string)blip.Attribute(R + "embed") : imagedata != null ? (string)imagedata.Attribute(R + "id") : null;
            XElement rel = id == null || rels == null ? null : rels.Root.Elements(Rel + "Relationship").FirstOrDefault(e => (string)e.Attribute("Id") == id);
            if (rel != null)
            {
                string target = (string)rel.Attribute("Target");
                ZipArchiveEntry entry = zip.GetEntry(target.StartsWith("/") ? target.Substring(1) : "word/" + target);
                if (entry != null)
                {
                    Picture picture = new Picture { Extension = Path.GetExtension(entry.Name) };
                    using (Stream stream = entry.Open())
                    using (MemoryStream bytes = new MemoryStream())
                    {
                        stream.CopyTo(bytes);
                        picture.Bytes = bytes.ToArray();
                    }
                    XElement extent = r.Descendants(WP + "extent").FirstOrDefault();
                    if (blip != null && extent != null)
                    {
                        picture.Width = (long)extent.Attribute("cx") / (float)EmuPerPoint;
                        picture.Height = (long)extent.Attribute("cy") / (float)EmuPerPoint;
                    }
                    else if (imagedata != null)
                    {
                        // A VML width or height given in any unit other than pt reads as 0 here,
                        // whereas Word converts lengths given in other units.
                        string style = (string)imagedata.Parent.Attribute("style") ?? "";
                        picture.Width = points(style, "width");
                        picture.Height = points(style, "height");
                    }
                    return new Run { Picture = picture };
                }
            }
            // Only w:t and w:tab give text here, and a w:br adds nothing, so a line break inside a
            // paragraph is lost; Word's Range.Text shows such a break as a vertical tab (char 11).
            string text = string.Concat(r.Elements().Select(e => e.Name == W + "t" ? e.Value : e.Name == W + "tab" ? "\t" : ""));
            if (text.Length == 0)
            {
                return null;
            }
            XElement rPr = r.Element(W + "rPr");
            XElement color = rPr == null ? null : rPr.Element(W + "color");
            XElement bold = rPr == null ? null : rPr.Element(W + "b");
            // Bold reads as 1 for a bold run, whereas Word's Font.Bold reports -1, the COM true.
            return new Run
            {
                Text = text,
                Color = color == null ? WdColor.wdColorBlack : fromHex((string)color.Attribute(W + "val")),
                Bold = bold != null && (string)bold.Attribute(W + "val") != "0" && (string)bold.Attribute(W + "val") != "false" ? 1 : 0,
            };
        }

        /// <summary>
        /// A length of a VML style, e.g. "width:30pt", in points; 0 when it is not given in points.
        /// </summary>
        private static float points(string style, string name)
        {
            Match m = Regex.Match(style, name + @"\s*:\s*([0-9.]+)pt");
            return m.Success ? float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>
        /// Only paragraphs of runs are written, with no styles, numbering, sections or other
        /// formatting, and text runs carry only bold and colour; Word keeps all of these when it
        /// saves a document.
        /// </summary>
        public static void Write(string path, IList<IList<Run>> paragraphs)
        {
            List<Picture> pictures = new List<Picture>();
            XElement body = new XElement(W + "body", paragraphs.Select(p => new XElement(W + "p", p.Select(r => r.Picture != null ? pictureRun(r.Picture, pictures) : new XElement(W + "r",
                new XElement(W + "rPr", r.Bold != 0 ? new XElement(W + "b") : null,
                    r.Color != WdColor.wdColorBlack && r.Color != WdColor.wdColorAutomatic ? new XElement(W + "color", new XAttribute(W + "val", toHex(r.Color))) : null),
                new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), r.Text))))));
            XDocument document = new XDocument(new XElement(W + "document", new XAttribute(XNamespace.Xmlns + "w", W), new XAttribute(XNamespace.Xmlns + "r", R),
                new XAttribute(XNamespace.Xmlns + "wp", WP), new XAttribute(XNamespace.Xmlns + "a", A), new XAttribute(XNamespace.Xmlns + "pic", PIC), body));
            XNamespace types = "http://schemas.openxmlformats.org/package/2006/content-types";
            XElement contentTypes = new XElement(types + "Types",
                new XElement(types + "Default", new XAttribute("Extension", "rels"), new XAttribute("ContentType", "application/vnd.openxmlformats-package.relationships+xml")),
                new XElement(types + "Default", new XAttribute("Extension", "xml"), new XAttribute("ContentType", "application/xml")),
                pictures.Select(m => extension(m)).Distinct().Select(e => new XElement(types + "Default", new XAttribute("Extension", e), new XAttribute("ContentType", mediaType(e)))),
                new XElement(types + "Override", new XAttribute("PartName", "/word/document.xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml")));
            XElement rels = new XElement(Rel + "Relationships", pictures.Select((m, i) => new XElement(Rel + "Relationship", new XAttribute("Id", "rIdImg" + (i + 1)),
                new XAttribute("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/image"), new XAttribute("Target", mediaName(m, i)))));
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                write(zip, "[Content_Types].xml", xml(contentTypes));
                write(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>");
                write(zip, "word/_rels/document.xml.rels", xml(rels));
                write(zip, "word/document.xml", xml(document.Root));
                for (int i = 0; i < pictures.Count; i++)
                {
                    using (Stream stream = zip.CreateEntry("word/" + mediaName(pictures[i], i)).Open())
                    {
                        stream.Write(pictures[i].Bytes, 0, pictures[i].Bytes.Length);
                    }
                }
            }
        }

        /// <summary>
        /// An inline w:drawing of the next media part, at the picture's size.
        /// </summary>
        private static XElement pictureRun(Picture picture, IList<Picture> pictures)
        {
            pictures.Add(picture);
            int n = pictures.Count;
            long cx = (long)(picture.Width * EmuPerPoint), cy = (long)(picture.Height * EmuPerPoint);
            return new XElement(W + "r", new XElement(W + "drawing", new XElement(WP + "inline",
                new XElement(WP + "extent", new XAttribute("cx", cx), new XAttribute("cy", cy)),
                new XElement(WP + "docPr", new XAttribute("id", n), new XAttribute("name", "Picture " + n)),
                new XElement(A + "graphic", new XElement(A + "graphicData", new XAttribute("uri", PIC.NamespaceName), new XElement(PIC + "pic",
                    new XElement(PIC + "nvPicPr", new XElement(PIC + "cNvPr", new XAttribute("id", n), new XAttribute("name", Path.GetFileName(mediaName(picture, n - 1)))), new XElement(PIC + "cNvPicPr")),
                    new XElement(PIC + "blipFill", new XElement(A + "blip", new XAttribute(R + "embed", "rIdImg" + n)), new XElement(A + "stretch", new XElement(A + "fillRect"))),
                    new XElement(PIC + "spPr", new XElement(A + "xfrm", new XElement(A + "off", new XAttribute("x", 0), new XAttribute("y", 0)), new XElement(A + "ext", new XAttribute("cx", cx), new XAttribute("cy", cy))),
                        new XElement(A + "prstGeom", new XAttribute("prst", "rect"), new XElement(A + "avLst")))))))));
        }

        private static string extension(Picture picture)
        {
            return picture.Extension.TrimStart('.').ToLowerInvariant();
        }

        /// <summary>
        /// The media part of the i-th picture, relative to word/: media/image1.png, ...
        /// </summary>
        private static string mediaName(Picture picture, int i)
        {
            return string.Format("media/image{0}.{1}", i + 1, extension(picture));
        }

        private static string mediaType(string extension)
        {
            switch (extension)
            {
                case "jpg": return "image/jpeg";
                case "wmf": return "image/x-wmf";
                case "emf": return "image/x-emf";
                default: return "image/" + extension;
            }
        }

        private static string xml(XElement root)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + root.ToString(SaveOptions.DisableFormatting);
        }

        private static void write(ZipArchive zip, string name, string text)
        {
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open()))
            {
                writer.Write(text);
            }
        }

        /// <summary>
        /// WdColor holds blue, green and red from the high byte down; docx writes RRGGBB.
        /// </summary>
        private static string toHex(WdColor color)
        {
            int c = (int)color;
            return string.Format("{0:X2}{1:X2}{2:X2}", c & 0xFF, (c >> 8) & 0xFF, (c >> 16) & 0xFF);
        }

        /// <summary>
        /// A w:color of "auto" fails this hex parse and reads as wdColorBlack, whereas Word reports
        /// automatic text colour as wdColorAutomatic.
        /// </summary>
        private static WdColor fromHex(string hex)
        {
            int rgb;
            if (hex == null || !int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
            {
                return WdColor.wdColorBlack;
            }
            return (WdColor)(((rgb >> 16) & 0xFF) | (rgb & 0xFF00) | ((rgb & 0xFF) << 16));
        }
    }
}
