/*
 * Keeps the single-choice creater's option output unchanged and only supplies the multiple-choice
 * template, so both types write options identically.
 */
using NORNELOR.WordImport.Config;
using NORNELOR.WordImport.DocCreater.Entities;

namespace NORNELOR.WordImport.DocCreater
{
    /// <summary>
    /// 多选题生成：每题optionCount个选项
    /// </summary>
    public class QuestionMutilSelectCreater : QuestionSelectCreater
    {
        public QuestionMutilSelectCreater(SearchKey searchKey, OptionType optionType, int optionCount)
            : base(searchKey, optionType, optionCount, new QuestionMutilSelectTemplate())
        {
        }
    }
}
