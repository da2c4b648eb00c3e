namespace NORNELOR.Entity
{
    /// <summary>
    /// 教材（册别）JSON实体类
    /// </summary>
    public class Version
    {
        private string m_id = string.Empty;
        private string m_jccb = string.Empty;

        #region 公共属性
        /// <summary>
        /// 教材ID
        /// </summary>
        public string id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// 教材册别
        /// </summary>
        public string jccb
        {
            get { return m_jccb; }
            set { m_jccb = value; }
        }
        #endregion
    }
}
