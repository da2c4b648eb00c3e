/*
 * Wraps a resource query response on top of AbstractResponseJson; content is a single ResResult
 * object, created up front.
 */
using NORNELOR.Utils;

namespace NORNELOR.Entity
{
    /// <summary>
    /// 资源中心获取资源接口信息类
    /// </summary>
    public class JsResResult : AbstractResponseJson
    {
        
        private ResResult m_content = new ResResult();


        /// <summary>
        /// 定义一个content
        /// </summary>
        public ResResult content
        {
            get { return m_content; }
        }

    }
}
