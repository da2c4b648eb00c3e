namespace IAddin.Stage
{
    /// <summary>
    /// 学段、年级、学科等属性：编码和名称
    /// </summary>
    public class AbstractAttribute
    {
        public string ID { get; set; }

        public string Name { get; set; }
    }
}
