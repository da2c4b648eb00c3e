/*
 * Multi-select template that presets the answer to options A and B; the stem keeps the base
 * default.
 */
namespace NORNELOR.WordImport.DocCreater.Entities
{
    /// <summary>
    /// 多选题模型
    /// </summary>
   public  class QuestionMutilSelectTemplate:QuestionAbstractTemplate
    {
       public QuestionMutilSelectTemplate() {
            Answer = "A、B";
        }
    }
}
