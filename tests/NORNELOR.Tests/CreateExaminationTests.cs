using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocxParse.common;
using DocxParse.controls;
using IAddin;
using NORNELOR.WordImport.DocParse.Entities;
using OfficeStandIn;
using Xunit;

namespace NORNELOR.Tests
{
    public class CreateExaminationTests : IDisposable
    {
        private readonly Ui _ui = new Ui();
        private readonly Form _host = new Form { Width = 320, Height = 900 };
        private readonly WordDoc _doc;
        private readonly CreateExamination _pane;

        public CreateExaminationTests()
        {
            ComponentCache.Init("math");
            _doc = WordDoc.Open(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx"));
            OfficeCache.WordApplication = new WordApp(_doc);
            _pane = new CreateExamination { Dock = DockStyle.Fill };
            _host.Controls.Add(_pane);
            _host.Show();
        }

        public void Dispose()
        {
            _host.Close();
            _ui.Dispose();
            OfficeCache.WordApplication = null;
        }

        private void generate(string count)
        {
            Ui.Find<ComboBox>(_pane, "cbQuestionType").SelectedValue = typeof(QuestionSelect);
            Ui.Find<TextBox>(_pane, "tbQuestionCount").Text = count;
            Ui.Find<TextBox>(_pane, "tbQuestionOptionCount").Text = "4";
            Ui.Find<TextBox>(_pane, "tbStartQuestionID").Text = "1";
            foreach (string box in new[] { "cbDifficulty", "cbImportant", "cbKnowLedgePoint", "cbSectionDirectory" })
                Ui.Find<CheckBox>(_pane, box).Checked = false;
            Ui.Find<CheckBox>(_pane, "cbAnswer").Checked = true;
            Ui.Find<CheckBox>(_pane, "cbAnswerDiscribe").Checked = true;
            Ui.Find<Button>(_pane, "btnCreateQuestion").PerformClick();
        }

        private bool creating()
        {
            return (bool)typeof(CreateExamination).GetField("_creating", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_pane);
        }

        [Fact]
        public void GeneratedQuestionsAreWrittenAndRecognised()
        {
            generate("2");
            // A second click while the batch is queued is ignored.
            Ui.Find<Button>(_pane, "btnCreateQuestion").PerformClick();
            Ui.PumpUntil(() => _doc.Text.Contains("2.") && !creating());
            string question = "{0}.    此处输入题干。\rA.\rB.\rC.\rD.\r答案：  A  \r解析：    \r";
            Assert.Equal("试题区域唯一标签：WD试题域\r【单选题】\r" + string.Format(question, 1) + string.Format(question, 2) + "\r", _doc.Text);
            Assert.Equal("3", Ui.Find<TextBox>(_pane, "tbStartQuestionID").Text);

            Ui.Find<Button>(_pane, "btnParse").PerformClick();
            TreeView tree = Ui.Find<TreeView>(_pane, "tvQuestions");
            Assert.Equal("单选题", tree.Nodes.Cast<TreeNode>().Single().Text);
            Assert.Equal(new[] { "1.    此处输入题干。", "2.    此处输入题干。" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("检查通过（点击查看详情）", Ui.Find<Label>(_pane, "lbCheckResult").Text);

            TestServer.Use();
            Ui.Find<Button>(_pane, "btnUpload").PerformClick();
            Ui.PumpUntil(() => _ui.Messages.Count > 0);
            Assert.Contains("试题上传成功！", _ui.Messages.Single());
        }

        [Fact]
        public void PastedLinesAreTagged()
        {
            object end = _doc.Text.Length - 1;
            _doc.Range(ref end, ref end).InsertBefore("3.一道粘贴的题\rB\r\t\u30004.缩进的题");
            select("B");
            Ui.Find<Button>(_pane, "btnInsertQuestionAnswer").PerformClick();
            select("3.");
            Ui.Find<Button>(_pane, "btnInsertQuestionTitle").PerformClick();
            select("4.");
            Ui.Find<Button>(_pane, "btnInsertQuestionTitle").PerformClick();
            Assert.Equal("{题目}[3].一道粘贴的题\r{答案}答案：B\r{题目}[4].缩进的题\r", _doc.Text);
            Assert.Empty(_ui.Messages);
        }

        [Fact]
        public void ChapterAndKnowledgePointArePickedFromTheServer()
        {
            TestServer.Use();
            object end = _doc.Text.Length - 1;
            _doc.Range(ref end, ref end).InsertBefore("知识点：  \r章节目录：  ");
            _ui.OnForm = form =>
            {
                if (!form.Visible || !(form is DocxParse.frm.FmSectionDirectory || form is DocxParse.frm.FmKnowledgePoint))
                    return;
                TreeView tree = form.Controls.Find("tvwDirectory", true).Concat(form.Controls.Find("tvwKnowledgePoint", true)).Cast<TreeView>().Single();
                if (form is DocxParse.frm.FmSectionDirectory)
                {
                    ComboBox versions = Ui.Find<ComboBox>(form, "cbxVersion");
                    versions.SelectedItem = versions.Items.Cast<NORNELOR.Entity.ComBoxItem>().Single(i => i.ID == "1");
                    TreeNode book = tree.Nodes[0];
                    form.GetType().GetMethod("tvwDirectory_NodeMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(form, new object[] { tree, new TreeNodeMouseClickEventArgs(book, MouseButtons.Left, 2, 0, 0) });
                    tree.SelectedNode = book.Nodes[0].Nodes[1];
                }
                else
                {
                    tree.SelectedNode = tree.Nodes[0].Nodes[1];
                }
                form.BeginInvoke(new Action(Ui.Find<Button>(form, "btnOK").PerformClick));
            };
            select("知识点");
            Ui.Find<Button>(_pane, "btnInsertKnowledgePoint").PerformClick();
            select("章节目录");
            Ui.Find<Button>(_pane, "btnInsertSectionDirectory").PerformClick();
            Assert.Equal("知识点： 【集合间的基本关系，5012】； \r章节目录： 【1.2 函数及其表示，10，1112，1，11】； \r", _doc.Text);
        }

        private void select(string text)
        {
            object at = _doc.Text.IndexOf(text);
            _doc.Range(ref at, ref at).Select();
        }

        [Fact]
        public void ZeroOrEmptyCountIsRefused()
        {
            generate("0");
            generate("");
            Ui.PumpUntil(() => _ui.Messages.Count == 2, 5000);
            Assert.Contains("每次生成试题的数量应在0到50题以内！", _ui.Messages[0]);
            Assert.Contains("试题数量应为数字！", _ui.Messages[1]);
            Assert.Equal("\r", _doc.Text);

            // A run that fails in Word is reported and leaves the pane usable.
            OfficeCache.WordApplication = new WordApp(null);
            generate("1");
            Ui.PumpUntil(() => _ui.Messages.Count == 3 && !creating(), 5000);
            Assert.Contains("没有打开的文档", _ui.Messages[2]);
        }

        [Fact]
        public void ShortAnswerTakesItsSubQuestionCount()
        {
            Ui.Find<ComboBox>(_pane, "cbQuestionType").SelectedValue = typeof(QuestionExplain);
            TextBox count = Ui.Find<TextBox>(_pane, "tbQuestionOptionCount");
            Assert.True(count.Visible);
            count.Text = "2";
            Ui.Find<Button>(_pane, "btnCreateQuestion").PerformClick();
            Ui.PumpUntil(() => _doc.Text.Contains("（2）") && !creating());
            Assert.Contains("（1）\r（2）\r", _doc.Text);
        }
    }
}
