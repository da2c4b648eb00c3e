/*
 * Holds one code-table entry read from JSON: a code value and its description, both empty strings
 * rather than null until set.
 */
namespace NORNELOR.Entity
{
    /// <summary>
    /// 获取代码表JSON类
    /// </summary>
    public class Code
    {
        private string m_code = string.Empty;
        private string m_codedesc = string.Empty;


        /// <summary>
        /// 代码值
        /// </summary>
        public string code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        /// <summary>
        /// 代码名称
        /// </summary>
        public string codedesc
        {
            get { return m_codedesc; }
            set { m_codedesc = value; }
        }

    }
}
