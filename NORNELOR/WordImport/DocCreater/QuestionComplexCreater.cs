/*
 * Builds one composite question as a list of WordText runs. The order is: the title paragraph, a
 * line break, the sub-questions, then the composite's own difficulty, importance, knowledge-point
 * and section lines. The constructor registers one creater per sub-type in a fixed order (single,
 * multiple, fill, judge, explain), each with a repeat count. GetSingle walks them in that order
 * and numbers the sub-questions with one counter that runs across all types. Before each creater
 * is used, its template's answer flags are overwritten with the composite's flags.
 */
using System.Collections.Generic;
using NORNELOR.WordImport.Config;
using NORNELOR.WordImport.DocCreater.Entities;

namespace NORNELOR.WordImport.DocCreater
{
    /// <summary>
    /// 综合题生成：题干后依次为单选、多选、填空、判断、简答小题，小题号为（1）（2）...；
    /// 小题带答案、解析行，综合题本身带难度、重要性、知识点、章节目录行
    /// </summary>
    public class QuestionComplexCreater : QuestionAbstractCreater
    {
        /// <summary>
        /// Both choice sub-creaters get four options, whatever count the main option configuration
        /// holds; only the labelling type is taken from it.
        /// </summary>
        private const int SubOptionCount = 4;
        private IList<KeyValuePair<QuestionAbstractCreater, int>> _subCreaters = new List<KeyValuePair<QuestionAbstractCreater, int>>();

        public QuestionComplexCreater(SearchKey searchKey, int selectCount, int multiSelectCount, int fillCount, int judgeCount, int explainCount)
            : base(searchKey, new QuestionComplexTemplate())
        {
            OptionType optionType = searchKey.SelectOptionConfig.Current.Type;
            addSub(new QuestionSelectCreater(searchKey, optionType, SubOptionCount), selectCount);
            addSub(new QuestionMutilSelectCreater(searchKey, optionType, SubOptionCount), multiSelectCount);
            addSub(new QuestionFillCreater(searchKey), fillCount);
            addSub(new QuestionJudgeCreater(searchKey), judgeCount);
            // Explain sub-questions get zero inner items; GetSingleForComplex passes no callback
            // to Compose anyway.
            addSub(new QuestionExplainCreater(searchKey, OptionType.Num1, 0), explainCount);
        }

        private void addSub(QuestionAbstractCreater creater, int count)
        {
            _subCreaters.Add(new KeyValuePair<QuestionAbstractCreater, int>(creater, count));
        }

        public override IList<WordText> GetSingle(int currentQuestionID)
        {
            IList<WordText> words = new List<WordText>();
            AddTitleParagraph(words, currentQuestionID);
            words.Add(new WordText() { IsWarp = true });
            // Example: counts 2,1,0,0,1 give numbers 1 and 2 to the single-choice items, 3 to the
            // multiple-choice one and 4 to the explain one; a zero count uses no number.
            int subID = 1;
            foreach (KeyValuePair<QuestionAbstractCreater, int> sub in _subCreaters)
            {
                // 小题的答案、解析行随综合题的设置
                sub.Key.QuestionTemplate.HasAnswer = QuestionTemplate.HasAnswer;
                sub.Key.QuestionTemplate.HasAnswerDescribe = QuestionTemplate.HasAnswerDescribe;
                for (int i = 0; i < sub.Value; i++)
                {
                    foreach (WordText word in sub.Key.GetSingleForComplex(subID++))
                    {
                        words.Add(word);
                    }
                }
            }
            AddDifficulty(words);
            AddImportant(words);
            AddKnowLedgePoint(words);
            AddSectionDirectory(words);
            return words;
        }

        public override IList<WordText> GetSingleForComplex(int currentQuestionID)
        {
            // When nested, the composite is composed like a plain sub-question: with no callback,
            // so the registered sub-creaters add nothing.
            return Compose(currentQuestionID, true, null);
        }
    }
}
