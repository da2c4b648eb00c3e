/*
 * Builds a minimal .docx by hand with a ZipArchive. The package holds the content types, package
 * relationships, document relationships, document.xml and one 40x20 PNG. Every picture run points
 * at the same relationship, rIdImg1. The PNG is always included even when no line contains
 * "[img]".
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Text;

namespace NORNELOR.Tests
{
    /// <summary>
    /// Writes a small .docx: one paragraph a line, one run each; "[img]" in a line places a 40x20 picture there.
    /// </summary>
    public static class TestDocx
    {
        public static string Write(string path, params string[] lines)
        {
            StringBuilder body = new StringBuilder();
            foreach (string line in lines)
            {
                body.Append("<w:p>");
                // Splitting on "[img]" puts a marker between each pair of parts. For example,
                // "a[img]b" gives parts "a" and "b", with one picture run between them.
                string[] parts = line.Split(new[] { "[img]" }, System.StringSplitOptions.None);
                for (int i = 0; i < parts.Length; i++)
                {
                    if (i > 0)
                    {
                        // The extent is in EMUs at 9525 per pixel: 381000 and 190500 are the 40x20
                        // pixel size of the embedded bitmap.
                        body.Append("<w:r><w:drawing><wp:inline><wp:extent cx=\"381000\" cy=\"190500\"/><a:graphic><a:graphicData><pic:pic><pic:blipFill><a:blip r:embed=\"rIdImg1\"/></pic:blipFill></pic:pic></a:graphicData></a:graphic></wp:inline></w:drawing></w:r>");
                    }
                    // Empty parts are skipped, so a leading or trailing "[img]" adds no empty text
                    // run. An empty line still yields an empty paragraph.
                    if (parts[i].Length > 0)
                    {
                        // Escaping keeps characters such as < and & in a line from breaking
                        // document.xml. xml:space="preserve" keeps leading and trailing spaces.
                        body.AppendFormat("<w:r><w:t xml:space=\"preserve\">{0}</w:t></w:r>", SecurityElement.Escape(parts[i]));
                    }
                }
                body.Append("</w:p>");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            // ZipArchiveMode.Create cannot open an existing file, so any earlier file at this path
            // is removed first. File.Delete does nothing when the file is absent.
            File.Delete(path);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                add(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Default Extension=\"png\" ContentType=\"image/png\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>");
                add(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>");
                add(zip, "word/_rels/document.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rIdImg1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/image\" Target=\"media/image1.png\"/></Relationships>");
                add(zip, "word/document.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><w:body>" + body + "</w:body></w:document>");
                using (Bitmap bmp = new Bitmap(40, 20))
                using (Stream s = zip.CreateEntry("word/media/image1.png").Open())
                {
                    bmp.Save(s, ImageFormat.Png);
                }
            }
            return path;
        }

        private static void add(ZipArchive zip, string name, string xml)
        {
            // UTF-8 without a byte-order mark, matching the encoding declared in each part's XML
            // header.
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                w.Write(xml);
            }
        }
    }
}
