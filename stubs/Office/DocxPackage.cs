// Part of the Office host stand-in: reads and writes the paragraphs of a .docx as runs of text, colour
// and boldness, which is all the stand-in's document model holds.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Interop.Word;

namespace OfficeStandIn
{
    public static class DocxPackage
    {
        private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        public class Run
        {
            public string Text;
            public WdColor Color;
            public int Bold;
        }

        public static IList<IList<Run>> Read(string path)
        {
            XDocument document;
            using (ZipArchive zip = ZipFile.OpenRead(path))
            using (Stream stream = zip.GetEntry("word/document.xml").Open())
            {
                document = XDocument.Load(stream);
            }
            List<IList<Run>> paragraphs = new List<IList<Run>>();
            foreach (XElement p in document.Root.Element(W + "body").Descendants(W + "p").Where(p => !p.Ancestors(W + "p").Any()))
            {
                List<Run> runs = new List<Run>();
                foreach (XElement r in p.Descendants(W + "r"))
                {
                    string text = string.Concat(r.Elements().Select(e => e.Name == W + "t" ? e.Value : e.Name == W + "tab" ? "\t" : ""));
                    if (text.Length == 0)
                    {
                        continue;
                    }
                    XElement rPr = r.Element(W + "rPr");
                    XElement color = rPr == null ? null : rPr.Element(W + "color");
                    XElement bold = rPr == null ? null : rPr.Element(W + "b");
                    runs.Add(new Run
                    {
                        Text = text,
                        Color = color == null ? WdColor.wdColorBlack : fromHex((string)color.Attribute(W + "val")),
                        Bold = bold != null && (string)bold.Attribute(W + "val") != "0" && (string)bold.Attribute(W + "val") != "false" ? 1 : 0,
                    });
                }
                paragraphs.Add(runs);
            }
            return paragraphs;
        }

        public static void Write(string path, IList<IList<Run>> paragraphs)
        {
            XElement body = new XElement(W + "body", paragraphs.Select(p => new XElement(W + "p", p.Select(r => new XElement(W + "r",
                new XElement(W + "rPr", r.Bold != 0 ? new XElement(W + "b") : null,
                    r.Color != WdColor.wdColorBlack && r.Color != WdColor.wdColorAutomatic ? new XElement(W + "color", new XAttribute(W + "val", toHex(r.Color))) : null),
                new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), r.Text))))));
            XDocument document = new XDocument(new XElement(W + "document", new XAttribute(XNamespace.Xmlns + "w", W), body));
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                write(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>");
                write(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>");
                write(zip, "word/document.xml", document.Declaration + document.ToString(SaveOptions.DisableFormatting));
            }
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
