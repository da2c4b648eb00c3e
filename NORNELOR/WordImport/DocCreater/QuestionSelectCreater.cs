/*
 * Generates a choice question. Both entry points pass addOptions to Compose and differ only in the
 * standalone/composite flag. addOptions writes _optionCount option lines in _optionType style
 * through the base AddOptions. The protected constructor lets a subclass swap the template while
 * keeping this option logic.
 */
using System.Collections.Generic;
using NORNELOR.WordImport.Config;
using NORNELOR.WordImport.DocCreater.Entities;

namespace NORNELOR.WordImport.DocCreater
{
    /// <summary>
    /// 单选题生成：每题optionCount个选项
    /// </summary>
    public class QuestionSelectCreater : QuestionAbstractCreater
    {
        private OptionType _optionType;
        private int _optionCount;

        public QuestionSelectCreater(SearchKey searchKey, OptionType optionType, int optionCount)
            : this(searchKey, optionType, optionCount, new QuestionSelectTemplate())
        {
        }

        /// <summary>
        /// 选择题（单选、多选）的生成，模板不同
        /// </summary>
        protected QuestionSelectCreater(SearchKey searchKey, OptionType optionType, int optionCount, QuestionAbstractTemplate template)
            : base(searchKey, template)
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

        /// <summary>
        /// Adapter with the one-argument shape Compose takes as its callback; it binds the stored
        /// option type and count.
        /// </summary>
        private void addOptions(IList<WordText> words)
        {
            AddOptions(words, _optionType, _optionCount);
        }
    }
}
