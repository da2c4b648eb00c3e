/*
 * Judge template that presets a two-word right/wrong answer and a stem ending in empty
 * parentheses.
 */
namespace NORNELOR.WordImport.DocCreater.Entities
{
    /// <summary>
    /// 判断题模板
    /// </summary>
   public class QuestionJudgeTemplate:QuestionAbstractTemplate
    {
       public QuestionJudgeTemplate() {
           Answer = "对 错";
           Title = "    此处输入题干（）";
       }
    }
}
