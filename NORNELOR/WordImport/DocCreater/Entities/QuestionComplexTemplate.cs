/*
 * Composite-question template that presets both the placeholder answer and a composite-specific
 * stem text.
 */
namespace NORNELOR.WordImport.DocCreater.Entities
{
    /// <summary>
    /// 综合题模板
    /// </summary>
   public  class QuestionComplexTemplate:QuestionAbstractTemplate
    {
       public QuestionComplexTemplate() {
            Answer="综合题答案";
            Title= "    此处输入综合题题干";
        }
    }
}
