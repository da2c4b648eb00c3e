/*
 * Wraps an Issuer response on top of AbstractResponseJson; content lists Issuer entries, has no
 * setter and starts empty.
 */
using System.Collections.Generic;
using NORNELOR.Utils;

namespace NORNELOR.Entity
{
    /// <summary>
    /// 获取发布类型JSON类
    /// </summary>
    public class JsIssuer : AbstractResponseJson
    {

        private List<Issuer> m_content = new List<Issuer>();

        /// <summary>
        /// 发布类型
        /// </summary>
        public List<Issuer> content
        {
            get { return m_content; }
        }
    }
}
