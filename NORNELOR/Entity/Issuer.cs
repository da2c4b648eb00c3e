/*
 * Holds one textbook-version record from JSON: id, version number, version name, class and grade,
 * all strings that start empty rather than null.
 */
namespace NORNELOR.Entity
{
    /// <summary>
    /// 获取发往类型JSON类
    /// </summary>
    public class Issuer
    {

        /// <summary>
        /// id and jcbbh are separate fields, so the key and the version number can hold different
        /// values.
        /// </summary>
        private string m_id = string.Empty;
        private string m_jcbbh = string.Empty;
        private string m_jcbbmc = string.Empty;
        private string m_bc = string.Empty;
        private string m_nj = string.Empty;


        #region 公共属性
        /// <summary>
        /// 教材版本编号
        /// </summary>
        public string id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// 教材版本编号
        /// </summary>
        public string jcbbh
        {
            get { return m_jcbbh; }
            set { m_jcbbh = value; }
        }

        /// <summary>
        /// 教材版本名称
        /// </summary>
        public string jcbbmc
        {
            get { return m_jcbbmc; }
            set { m_jcbbmc = value; }
        }

        /// <summary>
        /// 班次
        /// </summary>
        public string bc
        {
            get { return m_bc; }
            set { m_bc = value; }
        }

        /// <summary>
        /// 年级
        /// </summary>
        public string nj
        {
            get { return m_nj; }
            set { m_nj = value; }
        }
        #endregion
    }
}
