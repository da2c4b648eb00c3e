/*
 * Holds one resource download address read from JSON, an empty string until set.
 */
namespace NORNELOR.Entity
{
    /// <summary>
    /// 获取资源下载地址JSON类
    /// </summary>
    public class DownLoad
    {
        private string m_zydz = string.Empty;

        /// <summary>
        /// 资源下载地址
        /// </summary>
        public string zydz
        {
            get { return m_zydz; }
            set { m_zydz = value; }
        }
    }

}
