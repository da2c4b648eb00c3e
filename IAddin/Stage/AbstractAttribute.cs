/*
 * Holds the string code of a stage, grade or course.
 */
namespace IAddin.Stage
{
    /// <summary>
    /// 学段、年级、学科等属性：编码
    /// </summary>
    public class AbstractAttribute
    {
        public string ID { get; set; }
    }
}
