/*
 * Wraps a resource response whose content is a settable list of ResResultMy entries; PaperTemplate
 * reads the records of content[1] only, so that list needs at least two entries.
 */
using System.Collections.Generic;
using NORNELOR.Utils;

namespace NORNELOR.Entity
{
    /// <summary>
    /// 资源中心获取同步资源接口信息类
    /// </summary>
    public class JsResResultMy : AbstractResponseJson
    {

        private List<ResResultMy> m_content = new List<ResResultMy>();


        /// <summary>
        /// 定义一个content
        /// </summary>
        public List<ResResultMy> content
        {
            get { return m_content; }
            set { m_content = value; }
        }
        

    }
}
