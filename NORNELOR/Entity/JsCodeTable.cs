/*
 * Wraps a code-table response: a list of Code entries plus result and errors strings. It does not
 * derive from AbstractResponseJson and carries its own result fields; content has no setter and
 * starts empty.
 */
using System.Collections.Generic;
using NORNELOR.Utils;

namespace NORNELOR.Entity
{
    /// <summary>
    /// 获取代码表接口信息实体类
    /// </summary>
    public class JsCodeTable
    {
        private List<Code> m_content = new List<Code>();

        private string m_result = string.Empty;

        private string m_errors = string.Empty;

        /// <summary>
        /// 代码表
        /// </summary>
        public List<Code> content
        {
            get { return m_content; }
            
        }

        /// <summary>
        /// 结果集，值为（success、fail）
        /// </summary>
        public string result
        {
            get { return m_result; }
            set { m_result = value; }
        }

        /// <summary>
        /// 异常类
        /// </summary>
        public string errors
        {
            get { return m_errors; }
            set { m_errors = value; }
        }
    }
}
