using System.Collections.Generic;

namespace NORNELOR.Entity
{
    /// <summary>
    /// 同步资源查询结果
    /// </summary>
    public class ResResultSync
    {
        private List<recordSync> m_records = new List<recordSync>();

        #region 公共属性
        /// <summary>
        /// 当前页
        /// </summary>
        public int curpage { get; set; }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int totalrow { get; set; }

        /// <summary>
        /// 记录
        /// </summary>
        public List<recordSync> records
        {
            get { return m_records; }
            set { m_records = value ?? new List<recordSync>(); }
        }
        #endregion
    }

    /// <summary>
    /// 同步资源记录
    /// </summary>
    public class recordSync
    {
        /// <summary>
        /// 资源ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 资源格式名称
        /// </summary>
        public string zygsmc { get; set; }
        /// <summary>
        /// 资源名称
        /// </summary>
        public string zymc { get; set; }
        /// <summary>
        /// 缩略图地址
        /// </summary>
        public string zysltdz { get; set; }
        /// <summary>
        /// 资源下载地址
        /// </summary>
        public string zyxzdz { get; set; }
    }
}
