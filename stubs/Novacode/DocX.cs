// Stand-in for the DocX library (namespace Novacode), which no registry serves. It holds only the members
// the add-in calls: a .docx is read with ZipArchive into a live XDocument of word/document.xml, whose
// paragraphs and pictures are handed out as Paragraph and Image.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Novacode
{
    public class DocX : IDisposable
    {
        internal static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        private static readonly XNamespace Rel = "http://schemas.openxmlformats.org/package/2006/relationships";

        private readonly XDocument _document;
        private readonly List<Image> _images = new List<Image>();

        private DocX(XDocument document)
        {
            _document = document;
        }

        public static DocX Load(string path)
        {
            using (ZipArchive zip = ZipFile.OpenRead(path))
            {
                DocX docx = new DocX(readXml(zip, "word/document.xml"));
                XDocument rels = readXml(zip, "word/_rels/document.xml.rels");
                if (rels == null)
                {
                    return docx;
                }
                foreach (XElement rel in rels.Root.Elements(Rel + "Relationship"))
                {
                    if (!((string)rel.Attribute("Type")).EndsWith("/image") || (string)rel.Attribute("TargetMode") == "External")
                    {
                        continue;
                    }
                    ZipArchiveEntry entry = zip.GetEntry(partName((string)rel.Attribute("Target")));
                    if (entry == null)
                    {
                        continue;
                    }
                    using (Stream stream = entry.Open())
                    {
                        MemoryStream bytes = new MemoryStream();
                        stream.CopyTo(bytes);
                        docx._images.Add(new Image(docx._document, (string)rel.Attribute("Id"), entry.Name, bytes.ToArray()));
                    }
                }
                return docx;
            }
        }

        /// <summary>
        /// Every w:p of the body in document order, tables included, but not the paragraphs inside another paragraph.
        /// </summary>
        public ReadOnlyCollection<Paragraph> Paragraphs
        {
            get
            {
                XElement body = _document.Root.Element(W + "body");
                return body.Descendants(W + "p").Where(p => !p.Ancestors(W + "p").Any()).Select(p => new Paragraph(p)).ToList().AsReadOnly();
            }
        }

        public List<Image> Images
        {
            get { return _images; }
        }

        public void Dispose()
        {
        }

        private static XDocument readXml(ZipArchive zip, string name)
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
        /// A relationship target is relative to word/, or absolute from the package root.
        /// </summary>
        private static string partName(string target)
        {
            if (target.StartsWith("/"))
            {
                return target.Substring(1);
            }
            List<string> parts = new List<string> { "word" };
            foreach (string part in target.Split('/'))
            {
                if (part == "..")
                {
                    parts.RemoveAt(parts.Count - 1);
                }
                else if (part != ".")
                {
                    parts.Add(part);
                }
            }
            return string.Join("/", parts);
        }
    }

    public abstract class DocXElement
    {
        public XElement Xml { get; set; }
    }
}
