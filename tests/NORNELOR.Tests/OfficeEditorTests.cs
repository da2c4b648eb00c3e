using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using IAddin;
using IAddin.OfficeOperate;
using OfficeStandIn;
using Xunit;

namespace NORNELOR.Tests
{
    public class OfficeEditorTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "media-" + Guid.NewGuid().ToString("N"));

        public OfficeEditorTests()
        {
            Directory.CreateDirectory(_dir);
            using (Bitmap bmp = new Bitmap(40, 20)) bmp.Save(file("pic.png"));
            foreach (string name in new[] { "song.mp3", "film.mp4", "movie.swf", "notes.xyz", "broken.png" }) File.WriteAllBytes(file(name), new byte[] { 1, 2, 3 });
            TestDocx.Write(file("question.docx"), "1.插入的试题");
        }

        public void Dispose()
        {
            OfficeCache.WordApplication = null;
            OfficeCache.PPTApplication = null;
        }

        private string file(string name)
        {
            return Path.Combine(_dir, name);
        }

        [Fact]
        public void FilesLandInWordAtTheSelection()
        {
            WordDoc doc = WordDoc.Open(file("target.docx"));
            OfficeCache.WordApplication = new WordApp(doc);
            OfficeEditor editor = new OfficeEditor { PopSizeForm = false };

            foreach (string name in new[] { "pic.png", "song.mp3", "film.mp4", "movie.swf", "question.docx" })
            {
                Assert.True(editor.Insert(file(name), new MediaProperty { Width = 300, Height = 200 }), name + ": " + editor.Error);
            }
            Assert.False(editor.Insert(file("notes.xyz")));
            Assert.Equal("不支持当前文件的插入或打开操作！", editor.Error);
            Assert.False(editor.Insert(file("broken.png")));
            // A handler that refuses the file, as the players do when they are not installed.
            editor.FileTypes.Add(new Refusing());
            Assert.False(editor.Insert(file("notes.xyz")));
            Assert.Equal("未安装此插件", editor.Error);

            WordInlineShape[] shapes = doc.Shapes.ToArray();
            Assert.Equal(4, shapes.Length);
            WordInlineShape picture = shapes.Single(s => s.FileName != null);
            Assert.Equal(file("pic.png"), picture.FileName);
            Assert.Equal(30f, picture.Width);
            MediaPlayer[] players = shapes.Select(s => s.OLEFormat.Object).OfType<MediaPlayer>().ToArray();
            Assert.Equal(new[] { file("film.mp4"), file("song.mp3") }, players.Select(p => p.URL).OrderBy(u => u));
            Assert.Equal(40, players.Single(p => p.URL == file("song.mp3")).Height);
            FlashPlayer flash = shapes.Select(s => s.OLEFormat.Object).OfType<FlashPlayer>().Single();
            Assert.Equal(file("movie.swf"), flash.Movie);
            Assert.True(flash.EmbedMovie);
            Assert.Equal(300, flash.Width);
            Assert.Contains("1.插入的试题", doc.Text);
        }

        [Fact]
        public void FilesLandOnTheSelectedSlide()
        {
            PptApp ppt = new PptApp(2);
            ppt.SelectedSlide = ppt.AllSlides[1];
            OfficeCache.PPTApplication = ppt;
            OfficeEditor editor = new OfficeEditor { PopSizeForm = false };

            foreach (string name in new[] { "pic.png", "song.mp3", "film.mp4", "movie.swf", "question.docx" })
            {
                Assert.True(editor.Insert(file(name), new MediaProperty { Width = 300, Height = 200 }), name + ": " + editor.Error);
            }
            Assert.False(editor.Insert(file("notes.xyz")));

            Assert.Empty(ppt.AllSlides[0].Items);
            PptShape[] shapes = ppt.AllSlides[1].Items.ToArray();
            Assert.Equal(new[] { "pic.png", "song.mp3", "film.mp4", "question.docx" }, shapes.Where(s => !string.IsNullOrEmpty(s.FileName)).Select(s => Path.GetFileName(s.FileName)));
            Assert.True(shapes.Take(3).All(s => s.IsMedia));
            Assert.Equal(file("movie.swf"), ((FlashPlayer)shapes.Single(s => s.Object is FlashPlayer).Object).Movie);
        }

        private class Refusing : AbstractFile
        {
            public Refusing()
            {
                ApplyExtendNames = new List<string> { "xyz" };
            }

            public override bool Insert(string fileName, MediaProperty property)
            {
                Error = "未安装此插件";
                return false;
            }
        }
    }
}
