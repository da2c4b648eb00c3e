using System.Collections.Generic;
using NORNELOR.WordImport.Config;
using NORNELOR.WordImport.DocCreater.Entities;

namespace NORNELOR.WordImport.DocCreater
{
    /// <summary>
    /// 判断题生成
    /// </summary>
    public class QuestionJudgeCreater : QuestionAbstractCreater
    {
        public QuestionJudgeCreater(SearchKey searchKey)
        {
            SearchKey = searchKey;
            QuestionTemplate = new QuestionJudgeTemplate();
            // 与识别使用同一标记模板，生成的"答案："等标题才能被识别
            QuestionTemplate.MarkTemplate = searchKey.Markup;
            InitOtherRegions();
        }

        public override IList<WordText> GetSingle(int currentQuestionID)
        {
            IList<WordText> words = new List<WordText>();
            AddTitleParagraph(words, currentQuestionID);
            words.Add(new WordText() { IsWarp = true });
            AddOtherRegions(words);
            return words;
        }

        public override IList<WordText> GetSingleForComplex(int currentQuestionID)
        {
            IList<WordText> words = new List<WordText>();
            AddTitleForComplexParagraph(words, currentQuestionID);
            words.Add(new WordText() { IsWarp = true });
            AddAnswer(words);
            AddAnswerDiscribe(words);
            return words;
        }
    }
}
