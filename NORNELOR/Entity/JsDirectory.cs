/*
 * Wraps a directory-tree response on top of AbstractResponseJson; content lists Directory nodes,
 * has no setter and starts empty.
 */
using System.Collections.Generic;
using NORNELOR.Utils;

namespace NORNELOR.Entity
{
    /// <summary>
    /// 目录树JSON类
    /// </summary>
    public class JsDirectory : AbstractResponseJson
    {
        private List<Directory> m_content = new List<Directory>();
        /// <summary>
        /// Content
        /// </summary>
        public List<Directory> content
        {
            get { return m_content; }
        }

        

       
    }
}
