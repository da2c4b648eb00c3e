using System.Collections.Generic;
using NORNELOR.WordImport.Config;
using NORNELOR.WordImport.DocCreater.Entities;

namespace NORNELOR.WordImport.DocCreater
{
    /// <summary>
    /// 多选题生成：每题optionCount个选项
    /// </summary>
    public class QuestionMutilSelectCreater : QuestionAbstractCreater
    {
        private OptionType _optionType;
        private int _optionCount;

        public QuestionMutilSelectCreater(SearchKey searchKey, OptionType optionType, int optionCount)
        {
            SearchKey = searchKey;
            _optionType = optionType;
            _optionCount = optionCount;
            QuestionTemplate = new QuestionMutilSelectTemplate();
            // 与识别使用同一标记模板，生成的"答案："等标题才能被识别
            QuestionTemplate.MarkTemplate = searchKey.Markup;
            InitOtherRegions();
        }

        public override IList<WordText> GetSingle(int currentQuestionID)
        {
            IList<WordText> words = new List<WordText>();
            AddTitleParagraph(words, currentQuestionID);
            words.Add(new WordText() { IsWarp = true });
            AddOptions(words, _optionType, _optionCount);
            AddOtherRegions(words);
            return words;
        }

        public override IList<WordText> GetSingleForComplex(int currentQuestionID)
        {
            IList<WordText> words = new List<WordText>();
            AddTitleForComplexParagraph(words, currentQuestionID);
            words.Add(new WordText() { IsWarp = true });
            AddOptions(words, _optionType, _optionCount);
            AddAnswer(words);
            AddAnswerDiscribe(words);
            return words;
        }
    }
}
