using System.Collections.Generic;

namespace NORNELOR.Entity
{
    /// <summary>
    /// 我的资源查询结果：content[0]为分页信息，content[1]为记录
    /// </summary>
    public class ResResultMy
    {
        private List<recordMy> m_records = new List<recordMy>();

        #region 公共属性
        /// <summary>
        /// 当前页
        /// </summary>
        public int curpage { get; set; }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int totalcount { get; set; }

        /// <summary>
        /// 记录
        /// </summary>
        public List<recordMy> records
        {
            get { return m_records; }
            set { m_records = value ?? new List<recordMy>(); }
        }
        #endregion
    }

    /// <summary>
    /// 我的资源记录
    /// </summary>
    public class recordMy
    {
        /// <summary>
        /// 资源ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 资源格式
        /// </summary>
        public string zygs { get; set; }
        /// <summary>
        /// 资源名称
        /// </summary>
        public string zymc { get; set; }
        /// <summary>
        /// 缩略图地址
        /// </summary>
        public string tb { get; set; }
        /// <summary>
        /// 资源下载路径
        /// </summary>
        public string zylj { get; set; }
    }
}
