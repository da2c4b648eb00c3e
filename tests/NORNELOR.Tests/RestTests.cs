/*
 * Exercises the client's resource-server calls against the test server. These cover edition,
 * textbook and chapter lookups that fill WinForms controls, paged searches, uploading a parsed
 * paper, and downloading a file. The constructor points the client at the server and sets stage
 * 03, grade 10 and course 02 before each test. Dispose stops the Ui timer that closes message
 * boxes. Uploads build their Examination through ParserTests.Parse and snap images into the save
 * folder first, because the upload reads from that folder and writes a SaveID-named zip.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NORNELOR.DAL;
using NORNELOR.Entity;
using NORNELOR.Utils;
using NORNELOR.WordImport.DAL;
using NORNELOR.WordImport.DocParse.Entities;
using NORNELOR.WordImport.Source;
using NORNELOR.WordImport.Upload;
using Xunit;

namespace NORNELOR.Tests
{
    public class RestTests : IDisposable
    {
        private readonly RestResSynBLL _bll = new RestResSynBLL();
        // Closes the message box that the edition list shows when the server cannot be reached.
        private readonly Ui _ui = new Ui();

        public void Dispose()
        {
            _ui.Dispose();
        }

        public RestTests()
        {
            // xUnit builds a new instance for each test, so every test starts with the server and
            // stage settings applied.
            TestServer.Use();
        }

        [Fact]
        public void EditionsTextbooksAndChaptersFillTheControls()
        {
            ComboBox editions = new ComboBox();
            _bll.GetIssuerChild("03", "", "02", editions);
            // Both lists are sorted before comparing, so only the set of entries is checked,
            // including the placeholder first entry, not the order the server returns.
            Assert.Equal(new[] { "---请选择---", "北师大版", "人教A版" }.OrderBy(s => s), editions.Items.Cast<object>().Select(i => i.ToString()).OrderBy(s => s));

            TreeView textbooks = new TreeView();
            _bll.GetJCXXChild("1", textbooks);
            Assert.Equal(new[] { "必修一", "必修二" }, textbooks.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Each textbook node keeps its Version entity in Tag, and that id is used next to
            // request the chapters.
            Assert.Equal("11", ((NORNELOR.Entity.Version)textbooks.Nodes[0].Tag).id);

            TreeNode book = textbooks.Nodes[0];
            // Chapters are added under the node passed in, two levels deep. Leaf sections get
            // ImageIndex 1.
            _bll.GetDirectoryChild("11", book);
            Assert.Equal(new[] { "第一章 集合与函数概念", "第二章 基本初等函数" }, book.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "1.1 集合", "1.2 函数及其表示" }, book.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(1, book.Nodes[0].Nodes[0].ImageIndex);
        }

        [Fact]
        public void SearchesAreFilteredSortedAndPaged()
        {
            JsResResultSync sync = _bll.GetResSyncByInfo("集合", "27754", "0", "", "sccs", "1", "1", "2");
            Assert.True(sync.Success);
            Assert.Equal(3, sync.content[0].totalrow);
            // The server reports all three matches in totalrow but returns only two records, which
            // shows the result is paged.
            Assert.Equal(new[] { "集合间的基本关系练习", "集合的含义与表示练习" }, sync.content[0].records.Select(r => r.zymc));

            JsResResultMy mine = _bll.GetResMyByInfo("", "0", "0", "03", "10", "02", "111", "1", "10");
            Assert.True(mine.Success);
            Assert.Equal(new[] { "集合的含义练习", "函数单调性练习" }, mine.content[1].records.Select(r => r.zymc));
            // Changing the fifth argument from "10" to "12" leaves no records, so that argument
            // filters the results.
            Assert.Empty(_bll.GetResMyByInfo("", "0", "0", "03", "12", "02", "111", "1", "10").content[1].records);

            JsResResultSync papers = _bll.GetPaperSyncByInfo("", "27757", "2016", "11", "default", "1", "2", "1");
            Assert.Equal(2, papers.content[0].totalrow);
            // Two matches with page size 1 put the second paper alone on page 2.
            Assert.Equal(2, papers.content[0].curpage);
            Assert.Equal("高一上期中考试卷", papers.content[0].records.Single().zymc);

            JsResResultMy myPapers = _bll.GetPaperMyByInfo("期末", "25488", "", "03", "10", "02", "", "1", "10");
            Assert.Equal(1, myPapers.content[0].totalcount);
            Assert.Equal("files/p4.docx", myPapers.content[1].records.Single().zylj);
        }

        [Fact]
        public void ParsedPaperIsUploadedAndListedAsMine()
        {
            string dir = Path.Combine(Path.GetTempPath(), "upload-" + Guid.NewGuid().ToString("N"));
            // A unique title lets the later "mine" search find exactly this upload, whatever
            // earlier runs left on the server.
            string title = "上传测试题" + Guid.NewGuid().ToString("N");
            string[] lines = ParserTests.Paper.Select(l => l.Replace("下列数中最大的是", title)).ToArray();
            Examination exam = prepare(dir, lines);
            UploadManager manager = new UploadManager();
            // The manager's Error is passed as the assertion message, so a failed upload shows its
            // reason.
            Assert.True(manager.Upload(exam), manager.Error);

            // The paper's seven numbered questions are stored as seven rows in t_zyzx_stxxb.
            Assert.Equal(7, BaseDAL.QueryTable<t_zyzx_stxxb>().Count);
            Assert.True(File.Exists(Path.Combine(exam.ZipSaveDirectory, exam.SaveID + ".zip")));
            JsResResultMy mine = _bll.GetResMyByInfo(title, "", "", "", "", "", "", "1", "10");
            Assert.Single(mine.content[1].records);

            Examination second = prepare(Path.Combine(dir, "2"), "WD试题域", "判断题", "5.甲（ ）", "知识点：【集合的含义，5011】；", "WD答案域", "判断题", "5.√");
            Assert.True(manager.Upload(second), manager.Error);
            // After the second upload the table holds only that paper's one question, and the √
            // answer is stored as "1".
            Assert.Equal("1", BaseDAL.QueryTable<t_zyzx_stxxb>().Single().stda);
            t_zyzx_styzsdb point = BaseDAL.QueryTable<t_zyzx_styzsdb>().Single();
            // The knowledge-point line's id 5011 is linked to stored question id 1.
            Assert.Equal("5011", point.zsdid);
            Assert.Equal(1, point.stid);

            Examination empty = prepare(Path.Combine(dir, "3"), "WD试题域", "判断题", "WD答案域");
            manager = new UploadManager();
            // A fresh manager is used for the empty paper. Upload returns false and sets Error
            // instead of throwing.
            Assert.False(manager.Upload(empty));
            Assert.Contains("上传包中没有试题", manager.Error);

            // A failed statement releases the database for the other threads.
            Assert.ThrowsAny<Exception>(() => BaseDAL.Query<t_zyzx_stxxb>("select * from t_missing"));
            Assert.True(System.Threading.Tasks.Task.Run(() => BaseDAL.QueryTable<t_zyzx_stxxb>()).Wait(10000));
        }

        /// <summary>
        /// Parses the lines into dir/paper.docx and gives the exam its own save folder, zip folder
        /// and SaveID. It snaps images into the save folder, which the upload reads from.
        /// </summary>
        private static Examination prepare(string dir, params string[] lines)
        {
            Examination exam = ParserTests.Parse(TestDocx.Write(Path.Combine(dir, "paper.docx"), lines));
            exam.SaveDirectory = Path.Combine(dir, "save");
            exam.ZipSaveDirectory = Path.Combine(dir, "zip");
            exam.SaveID = Guid.NewGuid().ToString("N");
            new NORNELOR.WordImport.DocParse.ImageSnaper(exam.DocX) { SaveToFolderPath = exam.SaveDirectory }.Start();
            return exam;
        }

        [Fact]
        public void DownloadSavesTheServedFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
            CustomResResult res = new CustomResResult { ResId = "p1" };
            DownLoadFileHelper helper = new DownLoadFileHelper(res);
            // last and total start at different values, so the later equality holds only if the
            // progress event fired and its final count matched the total.
            long last = -1, total = -2;
            string done = null;
            helper.DownLoadValueChangeEvent += (r, c, t) => { last = c; total = t; };
            helper.DownloadCompleteEvent += (f, r) => done = f;
            // The URL is built from the same download server name that TestServer.Use sets.
            helper.DownloadFile("http://" + NORNELOR.Utils.Config.OpenApiConfig.ResourceCenterDownloadServerName + "/files/p1.docx", path);
            Assert.Equal(path, done);
            Assert.Equal(total, last);
            Assert.Equal(new FileInfo(path).Length, total);
            // The text of every run in every paragraph is joined, so the title is found even if it
            // is split across runs.
            Assert.Contains("集合单元测试卷", string.Join("", OfficeStandIn.DocxPackage.Read(path).SelectMany(p => p).Select(r => r.Text)));
        }
    }
}
