/*
 * Models one directory-tree node read from JSON: key, parent key, name, sort order and child
 * nodes. Nodes nest through childnode, so a whole tree hangs from its root nodes; string fields
 * start empty and the sort order starts at 0.
 */
using System.Collections.Generic;

namespace NORNELOR.Entity
{
    /// <summary>
    /// 目录树JSON实体类
    /// </summary>
    public class Directory
    {
        private string m_id = string.Empty;
        private string m_jczjmlbh = string.Empty;
        private string m_jczjmlmc = string.Empty;
        private int m_jczjmlpx;
        /// <summary>
        /// Starts as an empty list, so a leaf reports no children instead of null unless the setter
        /// assigns null.
        /// </summary>
        List<Directory> m_childnode = new List<Directory>();

        #region 公共属性
        /// <summary>
        /// 主键标识
        /// </summary>
        public string id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// 父节点主键，根目录为null
        /// </summary>
        public string jczjmlbh
        {
            // Holds the parent node's key, which is how a flat list of nodes can be related to one
            // another.
            get { return m_jczjmlbh; }
            set { m_jczjmlbh = value; }
        }

        /// <summary>
        /// 目录名
        /// </summary>
        public string jczjmlmc
        {
            get { return m_jczjmlmc; }
            set { m_jczjmlmc = value; }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public int jczjmlpx
        {
            get { return m_jczjmlpx; }
            set { m_jczjmlpx = value; }
        }

        /// <summary>
        /// 下级目录
        /// </summary>
        public List<Directory> childnode
        {
            get { return m_childnode; }
            set { m_childnode = value; }
        }
        #endregion
    }
}
