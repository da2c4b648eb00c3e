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

        public QuestionMutilSelectCreater(SearchKey searchKey, OptionType optionType, int optionCount) : base(searchKey, new QuestionMutilSelectTemplate())
        {
            _optionType = optionType;
            _optionCount = optionCount;
        }

        public override IList<WordText> GetSingle(int currentQuestionID)
        {
            return Compose(currentQuestionID, false, addOptions);
        }

        public override IList<WordText> GetSingleForComplex(int currentQuestionID)
        {
            return Compose(currentQuestionID, true, addOptions);
        }

        private void addOptions(IList<WordText> words)
        {
            AddOptions(words, _optionType, _optionCount);
        }
    }
}
