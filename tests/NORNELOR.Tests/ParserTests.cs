/*
 * Parses generated Word papers into Examination objects and checks the question types, options,
 * answers, pictures, sub-questions and checker messages the parser produces. Parse runs the shared
 * steps in the order they are needed: load the file, format its paragraphs under the current title
 * mode, then parse with a KeysFinder. It is reused by the upload tests. The marker lines "WD试题域"
 * and "WD答案域" divide each paper into a question area and an answer area, and headings inside each
 * area open typed regions. The markup test writes to a settings file that later reads share, and
 * it restores the defaults afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Novacode;
using NORNELOR.WordImport.Config;
using NORNELOR.WordImport.Config.Math;
using NORNELOR.WordImport.DocParse;
using NORNELOR.WordImport.DocParse.Entities;
using NORNELOR.WordImport.DocParse.Rules;
using Xunit;

namespace NORNELOR.Tests
{
    public class ParserTests
    {
        /// <summary>
        /// A complete paper with one section of each of six types and a matching answer area.
        /// Question 2 carries an "[img]" marker so TestDocx embeds a picture there.
        /// </summary>
        internal static readonly string[] Paper =
        {
            "试题区域唯一标签：WD试题域",
            "一、单选题",
            "1.下列数中最大的是（ ）",
            "A.1", "B.2", "C.3", "D.4",
            "解析：4最大",
            "2.图中三角形的个数是（ ）[img]",
            "A.1", "B.2", "C.3", "D.4",
            "二、多选题",
            "3.下列数中是偶数的是（ ）",
            "A.1", "B.2", "C.3", "D.4",
            "三、填空题",
            "4.1+1=______",
            "四、判断题",
            "5.0是自然数（ ）",
            "五、简答题",
            "6.已知函数f(x)=x+1",
            "（1）求f（1）",
            "（2）求f（2）",
            "六、综合题",
            "7.阅读材料回答问题",
            "（1）材料中的数是几",
            "答案区域唯一标签：WD答案域",
            "一、单选题",
            "1.D",
            "2.B",
            "二、多选题",
            "3.BD",
            "三、填空题",
            "4.2",
            "四、判断题",
            "5.√",
            "五、简答题",
            "6.（1）2（2）3",
            "六、综合题",
            "7.（1）5",
        };

        internal static Examination Parse(string path)
        {
            DocX docx = DocX.Load(path);
            SearchKeyMath key = new SearchKeyMath(new MarkupTemplateMath());
            // Formatting rewrites the paragraph numbering to the title mode before parsing, so the
            // parser sees normalised numbers. SubQuestionBracketsAreNumberedOnce shows the effect.
            DocParser.FormattingDocx(docx, key.TitleTypeConfig.CurrentTitleMode, new FormatRule_Standard());
            ExaminationParser parser = new ExaminationParser(docx, new KeysFinder(key));
            parser.Start();
            return parser.Examination;
        }

        [Fact]
        public void PaperIsRecognisedWithOptionsAnswersAndPicture()
        {
            string dir = Path.Combine(Path.GetTempPath(), "parser-" + Guid.NewGuid().ToString("N"));
            Examination ex = Parse(TestDocx.Write(Path.Combine(dir, "paper.docx"), Paper));
            ResultChecker checker = new ResultChecker(ex);
            // The checker fills Error and Warning only after Start. A fully matched paper leaves
            // both empty.
            checker.Start();
            Assert.Empty(checker.Error.Content);
            Assert.Empty(checker.Warning.Content);

            DataTable rows = ex.GetQuestions().Tables[0];
            // Seven numbered questions give seven rows with no parent. The single sub-question of
            // question 7 adds an eighth row tagged 1, typed 简答题, with ParentID 7. Trim drops the
            // trailing space left by an empty ParentID.
            Assert.Equal(new[] { "1 单选题", "2 单选题", "3 多选题", "4 填空题", "5 判断题", "6 简答题", "7 综合题", "1 简答题 7" },
                rows.Rows.Cast<DataRow>().Select(r => (r["Tag"] + " " + r["QuestionType"] + " " + r["ParentID"]).Trim()));

            // Regions are flattened in document order, so indices 0 to 6 are questions 1 to 7 and
            // index 7 is the sub-question of question 7.
            QuestionAbstract[] questions = ex.QuestionRegions.SelectMany(r => r.Questions).ToArray();
            QuestionSelect first = (QuestionSelect)questions[0];
            Assert.Equal(new[] { "A=1", "B=2", "C=3", "D=4" }, first.Options.Select(o => o.ID + "=" + o.Content));
            Assert.Equal("D", first.Answer.OptionHTML);
            // The explanation line after the options becomes AnswerDiscribe, with its label
            // removed.
            Assert.Equal("4最大", first.AnswerDiscribe);
            Assert.Equal("B", questions[1].Answer.OptionHTML);
            Assert.Equal(new[] { "A=1", "B=2", "C=3", "D=4" }, ((QuestionMultiSelect)questions[2]).Options.Select(o => o.ID + "=" + o.Content));
            Assert.Equal("BD", questions[2].Answer.OptionHTML);
            Assert.Equal("2", questions[3].Answer.OptionHTML);
            // The underline blank in question 4 is replaced by an input element whose id is built
            // from the question tag and the blank's position.
            Assert.Contains("<input type=\"input\" id=\"qid4blank1\"", questions[3].TitleHTML);
            Assert.Equal("√", questions[4].Answer.OptionHTML);
            // Question 6's title keeps only its own text.
            Assert.Equal("已知函数f(x)=x+1", questions[5].TitleHTML);
            Assert.Equal("5", questions[7].Answer.OptionHTML);

            // Snapping writes each embedded picture under an img folder in SaveToFolderPath and
            // rewrites the title HTML to a relative img/ path. The title assertion on the next
            // lines therefore has to come after Start.
            new ImageSnaper(ex.DocX) { SaveToFolderPath = dir }.Start();
            Assert.True(File.Exists(Path.Combine(dir, "img", "image1.png")));
            Assert.Equal("图中三角形的个数是（ ）<img src=\"img/image1.png\" />", questions[1].TitleHTML);
        }

        [Fact]
        public void SubQuestionBracketsAreNumberedOnce()
        {
            string path = TestDocx.Write(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx"), "（1）求f（x）", "1、甲、乙", "(2)求f（x）");
            DocX docx = DocX.Load(path);
            DocParser.FormattingDocx(docx, new NORNELOR.WordImport.Config.TitleTypeConfig().CurrentTitleMode, new FormatRule_Standard());
            // Under the default title mode a full-width "（1）" or half-width "(2)" gets a single
            // "." appended. The brackets inside "f（x）" are left alone, and "1、" becomes "1.".
            Assert.Equal(new[] { "（1）.求f（x）", "1.甲、乙", "(2).求f（x）" }, docx.Paragraphs.Select(p => p.Text));

            docx = DocX.Load(TestDocx.Write(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx"), "1.甲、乙"));
            DocParser.FormattingDocx(docx, new NORNELOR.WordImport.Config.TitleTypeConfig().Get("3"), new FormatRule_Standard());
            // Title mode "3" turns "1." into "1、", the reverse of the default.
            Assert.Equal("1、甲、乙", docx.Paragraphs.Single().Text);
        }

        [Fact]
        public void HeadingOpensTheTypeItStartsWith()
        {
            Examination ex = Parse(TestDocx.Write(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx"),
                "WD试题域", "单选题（与多选题不同）", "1.甲", "A.1", "B.2", "多选题（与单选题不同）", "2.乙", "A.1", "B.2"));
            // Each heading opens the type named at its start, even when the parenthetical names
            // the other type.
            Assert.Equal(new[] { typeof(QuestionSelectRegion), typeof(QuestionMultiSelectRegion) }, ex.QuestionRegions.Select(r => r.GetType()));
        }

        [Fact]
        public void CompositeQuestionsKeepTheirOwnTypesAndAnswers()
        {
            string dir = Path.GetTempPath();
            Examination answers = Parse(TestDocx.Write(Path.Combine(dir, Guid.NewGuid() + ".docx"),
                "WD试题域", "综合题", "11.阅读材料回答问题", "（1）材料中的数是几", "（2）材料中的字是什么", "12.阅读另一材料", "（1）数是几",
                "WD答案域", "综合题", "11.（1）5", "（2）甲", "12.参见材料", "（1）6"));
            // Sub-answers are matched to sub-questions across both composite questions: 11 gets 5
            // and 甲, and 12's (1) gets 6. The "参见材料" line is the parent's own answer and is not
            // counted.
            Assert.Equal(new[] { "5", "甲", "6" }, answers.QuestionRegions[0].Questions.Where(q => !string.IsNullOrEmpty(q.ParentID)).Select(q => q.Answer.OptionHTML));

            Examination choices = Parse(TestDocx.Write(Path.Combine(dir, Guid.NewGuid() + ".docx"),
                "WD试题域", "综合题", "7.阅读材料回答问题", "8.下列正确的是", "A.1 B.2 C.3 D.4", "答案：A、C", "9.下列最大的是", "A.1 B.2", "答案：B"));
            // Inside a composite, a question whose answer names two options becomes 多选题 and one
            // naming a single option becomes 单选题. Options may also share one line.
            Assert.Equal(new[] { "综合题", "多选题", "单选题" }, choices.QuestionRegions[0].Questions.Select(q => q.QuestionType));

            Examination essay = Parse(TestDocx.Write(Path.Combine(dir, Guid.NewGuid() + ".docx"), "WD试题域", "单选题", "综合题", "7.阅读材料回答问题", "8.求值"));
            // The 单选题 heading opens region 0 even though it stays empty, so the composite is
            // region 1. A numbered line with no options under the composite is typed 简答题.
            Assert.Equal("简答题", essay.QuestionRegions[1].Questions.Last().QuestionType);
            Assert.EndsWith(" ", essay.DocX.Paragraphs.Last().Text);
        }

        [Fact]
        public void CheckerReportsFaultyDocuments()
        {
            string dir = Path.GetTempPath();
            // Two questions but one answer in the same section produce a count-mismatch warning
            // naming section 1.
            ResultChecker missingAnswer = check(Path.Combine(dir, Guid.NewGuid() + ".docx"),
                "WD试题域", "单选题", "1.甲", "A.1", "B.2", "2.乙", "A.1", "B.2", "WD答案域", "单选题", "1.A");
            Assert.Contains("试题部分的第【1】部分（单选题）和答案部分的数量不匹配", missingAnswer.Warning.Content);

            // The answer area lacks the 填空题 section, so the numbers of typed sections differ.
            ResultChecker missingSection = check(Path.Combine(dir, Guid.NewGuid() + ".docx"),
                "WD试题域", "单选题", "1.甲", "A.1", "B.2", "填空题", "2.乙____", "WD答案域", "单选题", "1.A");
            Assert.Contains("试题部分和答案部分解析后题型数量不匹配", missingSection.Warning.Content);

            // Headings without any numbered line parse to no questions, which is reported as an
            // error rather than a warning.
            ResultChecker noQuestion = check(Path.Combine(dir, Guid.NewGuid() + ".docx"), "WD试题域", "单选题", "WD答案域");
            Assert.Contains("当前文档中未解析到任何试题", noQuestion.Error.Content);

            // Numbering jumps from 1 to 3, and the checker reports an error starting at the second
            // question.
            ResultChecker badNumber = check(Path.Combine(dir, Guid.NewGuid() + ".docx"),
                "WD试题域", "判断题", "1.甲（ ）", "3.乙（ ）", "WD答案域", "判断题", "1.√", "2.×");
            Assert.Contains("试题部分的题号从当前第2题开始发生错误", badNumber.Error.Content);
        }

        /// <summary>
        /// Parses the given lines into a docx at path and returns the checker after Start has run.
        /// </summary>
        private static ResultChecker check(string path, params string[] lines)
        {
            ResultChecker checker = new ResultChecker(Parse(TestDocx.Write(path, lines)));
            checker.Start();
            return checker;
        }

        [Fact]
        public void MarkupSettingsSurviveAReload()
        {
            SearchKeyMath key = new SearchKeyMath(new MarkupTemplateMath());
            MarkupConfigFile file = new MarkupConfigFile();
            // LoadTo copies the saved settings into key, so the test starts from whatever the file
            // holds.
            file.LoadTo(key);
            key.TitleTypeConfig.CurrentTitleMode = key.TitleTypeConfig.Get("3");
            key.SelectOptionConfig.Current = key.SelectOptionConfig.Get("a");
            key.Markup.AnswerContentTitle = "参考答案：";
            key.Markup.AnswerDiscribeTitle = "分析：";
            // Update writes the settings to the file. A new MarkupConfigFile then reads them back
            // into a fresh key, which proves they were persisted rather than kept in memory.
            file.Update(key.Markup, key);
            try
            {
                SearchKeyMath reloaded = new SearchKeyMath(new MarkupTemplateMath());
                new MarkupConfigFile().LoadTo(reloaded);
                // Title mode "3" is described as "1、", and option set "a" maps to OptionType.a.
                Assert.Equal("1、", reloaded.TitleTypeConfig.CurrentTitleMode.Discribe);
                Assert.Equal(OptionType.a, reloaded.SelectOptionConfig.Current.Type);
                Assert.Equal("参考答案：", reloaded.Markup.AnswerContentTitle);
                Assert.Equal("分析：", reloaded.Markup.AnswerDiscribeTitle);
            }
            finally
            {
                // Writing a fresh key's defaults back keeps the changed settings from leaking into
                // other tests that load the file.
                SearchKeyMath defaults = new SearchKeyMath(new MarkupTemplateMath());
                file.Update(defaults.Markup, defaults);
            }
        }
    }
}
