using System.Collections.Generic;
using NORNELOR.WordImport.Config;
using NORNELOR.WordImport.DocCreater.Entities;

namespace NORNELOR.WordImport.DocCreater
{
    /// <summary>
    /// 简答题生成：每题subCount个小题，小题号为全角括号，如（1）
    /// </summary>
    public class QuestionExplainCreater : QuestionAbstractCreater
    {
        private OptionType _subType;
        private int _subCount;

        public QuestionExplainCreater(SearchKey searchKey, OptionType subType, int subCount)
        {
            SearchKey = searchKey;
            _subType = subType;
            _subCount = subCount;
            QuestionTemplate = new QuestionExplainTemplate();
            // 与识别使用同一标记模板，生成的"答案："等标题才能被识别
            QuestionTemplate.MarkTemplate = searchKey.Markup;
            InitOtherRegions();
        }

        public override IList<WordText> GetSingle(int currentQuestionID)
        {
            IList<WordText> words = new List<WordText>();
            AddTitleParagraph(words, currentQuestionID);
            words.Add(new WordText() { IsWarp = true });
            AddSubQuestions(words);
            AddOtherRegions(words);
            return words;
        }

        /// <summary>
        /// 小题行：（1）（2）...
        /// </summary>
        private void AddSubQuestions(IList<WordText> words)
        {
            foreach (string sub in SelectOptionType.GetAllOptions(_subType, _subCount))
            {
                words.Add(new WordText() { Text = string.Format("（{0}）", sub) });
                words.Add(new WordText() { IsWarp = true });
            }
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
