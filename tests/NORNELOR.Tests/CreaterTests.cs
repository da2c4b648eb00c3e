using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NORNELOR.WordImport.Config;
using NORNELOR.WordImport.Config.Math;
using NORNELOR.WordImport.DocCreater;
using Xunit;

namespace NORNELOR.Tests
{
    public class CreaterTests
    {
        private static IEnumerable<string> lines(QuestionAbstractCreater creater, int start)
        {
            creater.QuestionTemplate.HasAnswer = true;
            creater.QuestionTemplate.HasAnswerDescribe = true;
            creater.QuestionTemplate.HasDifficulty = true;
            string text = string.Concat(creater.GetMultiple(start, 2).Select(w => w.IsWarp ? "\n" : w.Text));
            return text.TrimEnd('\n').Split('\n');
        }

        [Fact]
        public void GeneratedQuestionsOfEveryTypeAreRecognised()
        {
            SearchKeyMath key = new SearchKeyMath(new MarkupTemplateMath());
            List<string> paper = new List<string> { "试题区域唯一标签：WD试题域" };
            paper.Add("【单选题】");
            paper.AddRange(lines(new QuestionSelectCreater(key, OptionType.A, 4), 1));
            paper.Add("【多选题】");
            paper.AddRange(lines(new QuestionMutilSelectCreater(key, OptionType.A, 5), 3));
            paper.Add("【填空题】");
            paper.AddRange(lines(new QuestionFillCreater(key), 5));
            paper.Add("【判断题】");
            paper.AddRange(lines(new QuestionJudgeCreater(key), 7));
            paper.Add("【简答题】");
            paper.AddRange(lines(new QuestionExplainCreater(key, OptionType.Num1, 2), 9));
            paper.Add("【综合题】");
            paper.AddRange(lines(new QuestionComplexCreater(key, 1, 1, 1, 1, 0), 11));
            string path = TestDocx.Write(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx"), paper.ToArray());
            DataTable rows = ParserTests.Parse(path).GetQuestions().Tables[0];
            DataRow[] main = rows.Rows.Cast<DataRow>().Where(r => r["ParentID"].ToString() == "").ToArray();
            Assert.Equal(new[] { "1 单选题", "2 单选题", "3 多选题", "4 多选题", "5 填空题", "6 填空题", "7 判断题", "8 判断题", "9 简答题", "10 简答题", "11 综合题", "12 综合题" },
                main.Select(r => r["Tag"] + " " + r["QuestionType"]));
            Assert.Equal(new[] { "1", "2", "3", "4" }, rows.Rows.Cast<DataRow>().Where(r => r["ParentID"].ToString() == "12").Select(r => r["Tag"].ToString()));
        }
    }
}
