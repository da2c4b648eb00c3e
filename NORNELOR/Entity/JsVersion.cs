/*
 * Wraps a textbook-version response on top of AbstractResponseJson; content lists Version entries,
 * has no setter and starts empty.
 */
using System;
using System.Collections.Generic;
using NORNELOR.Utils;

namespace NORNELOR.Entity
{
    /// <summary>
    /// 获取教材版本JSON类
    /// </summary>
    public class JsVersion : AbstractResponseJson
    {
        private List<Version> m_content = new List<Version>();


        /// <summary>
        /// 教材版本
        /// </summary>
        public List<Version> content
        {
            get { return m_content; }
        }
    }
}
