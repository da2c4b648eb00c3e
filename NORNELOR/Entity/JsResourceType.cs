/*
 * Wraps a resource-type response on top of AbstractResponseJson; content lists ResourceTypeChild
 * entries, has no setter and starts empty.
 */
using System.Collections.Generic;
using NORNELOR.Utils;

namespace NORNELOR.Entity
{
    /// <summary>
    /// 查询资源类型接口JSON类
    /// </summary>
    public class JsResourceType : AbstractResponseJson
    {

        private List<ResourceTypeChild> m_content = new List<ResourceTypeChild>();

        

        /// <summary>
        /// 资源类型
        /// </summary>
        public List<ResourceTypeChild> content
        {
            get { return m_content; }
        }
    }
}
