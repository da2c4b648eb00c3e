/*
 * Single-select template that presets the answer to option A; the stem keeps the base default.
 */
namespace NORNELOR.WordImport.DocCreater.Entities
{
    /// <summary>
    /// 选择题模板
    /// </summary>
   public class QuestionSelectTemplate:QuestionAbstractTemplate
    {
       public QuestionSelectTemplate() {
            Answer = "A";
        }
    }
}
