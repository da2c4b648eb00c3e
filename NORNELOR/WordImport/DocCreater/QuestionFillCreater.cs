/*
 * Fill-in questions have no extra content, so the two entry points differ only in the flag given
 * to Compose: false standalone, true inside a composite.
 */
using System.Collections.Generic;
using NORNELOR.WordImport.Config;
using NORNELOR.WordImport.DocCreater.Entities;

namespace NORNELOR.WordImport.DocCreater
{
    /// <summary>
    /// 填空题生成
    /// </summary>
    public class QuestionFillCreater : QuestionAbstractCreater
    {
        public QuestionFillCreater(SearchKey searchKey) : base(searchKey, new QuestionFillTemplate())
        {
        }

        public override IList<WordText> GetSingle(int currentQuestionID)
        {
            return Compose(currentQuestionID, false, null);
        }

        public override IList<WordText> GetSingleForComplex(int currentQuestionID)
        {
            return Compose(currentQuestionID, true, null);
        }
    }
}
