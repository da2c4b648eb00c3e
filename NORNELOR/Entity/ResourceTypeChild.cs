namespace NORNELOR.Entity
{
    /// <summary>
    /// 资源类别JSON实体类
    /// </summary>
    public class ResourceTypeChild
    {
        private string m_id = string.Empty;
        private string m_zylmmc = string.Empty;
        private int m_level;

        #region 公共属性
        /// <summary>
        /// 类别ID
        /// </summary>
        public string id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// 类别名称
        /// </summary>
        public string zylmmc
        {
            get { return m_zylmmc; }
            set { m_zylmmc = value; }
        }

        /// <summary>
        /// 类别层级
        /// </summary>
        public int level
        {
            get { return m_level; }
            set { m_level = value; }
        }
        #endregion
    }
}
