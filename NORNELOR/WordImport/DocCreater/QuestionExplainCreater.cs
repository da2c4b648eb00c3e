/*
 * Generates a short-answer question. Standalone, it passes addSubQuestions to Compose, which
 * appends one labelled line per sub-item. Inside a composite no callback is passed, so no sub-item
 * lines are written.
 */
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

        public QuestionExplainCreater(SearchKey searchKey, OptionType subType, int subCount) : base(searchKey, new QuestionExplainTemplate())
        {
            _subType = subType;
            _subCount = subCount;
        }

        public override IList<WordText> GetSingle(int currentQuestionID)
        {
            return Compose(currentQuestionID, false, addSubQuestions);
        }

        public override IList<WordText> GetSingleForComplex(int currentQuestionID)
        {
            return Compose(currentQuestionID, true, null);
        }

        /// <summary>
        /// 小题行：（1）（2）...
        /// </summary>
        private void addSubQuestions(IList<WordText> words)
        {
            // GetAllOptions supplies the labels in _subType style; a label "1" becomes the line
            // （1）, and each label line is ended by its own break run.
            foreach (string sub in SelectOptionType.GetAllOptions(_subType, _subCount))
            {
                words.Add(new WordText() { Text = string.Format("（{0}）", sub) });
                words.Add(new WordText() { IsWarp = true });
            }
        }
    }
}
