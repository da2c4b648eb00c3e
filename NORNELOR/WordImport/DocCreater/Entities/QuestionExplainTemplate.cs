/*
 * Explanation-question template that only replaces the stem placeholder, ending it with a colon.
 */
namespace NORNELOR.WordImport.DocCreater.Entities
{
    /// <summary>
    /// 解答题模板
    /// </summary>
   public class QuestionExplainTemplate:QuestionAbstractTemplate
    {
       public QuestionExplainTemplate() {
            Title = "    此处输入题干：";
        }
    }
}
