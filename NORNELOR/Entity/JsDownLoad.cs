/*
 * Wraps a download-address response on top of AbstractResponseJson; content lists DownLoad
 * entries, has no setter and starts empty.
 */
using System.Collections.Generic;
using NORNELOR.Utils;

namespace NORNELOR.Entity
{
    /// <summary>
    /// 资源中心获取资源下载地址JSON类
    /// </summary>
    public class JsDownLoad : AbstractResponseJson
    {   
        private List<DownLoad> m_content = new List<DownLoad>();

        /// <summary>
        /// 资源下载地址
        /// </summary>
        public List<DownLoad> content
        {
            get { return m_content; }
        }
    }
}
