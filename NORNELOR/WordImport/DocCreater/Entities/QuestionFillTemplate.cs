/*
 * Fill-in template whose stem placeholder ends with an underscore blank; the answer stays empty.
 */
namespace NORNELOR.WordImport.DocCreater.Entities
{
    /// <summary>
    /// 填空题模板
    /// </summary>
   internal class QuestionFillTemplate:QuestionAbstractTemplate
    {
       public QuestionFillTemplate() {
            Title = "    此处输入题干___________。";
        }
    }
}
