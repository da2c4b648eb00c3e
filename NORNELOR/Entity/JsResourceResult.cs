using System.Drawing;

namespace NORNELOR.Entity
{
    /// <summary>
    /// 资源查询结果集JSON类
    /// </summary>
    public class JsResourceResult
    {

        private string m_id = string.Empty;

        private string m_zygemc = string.Empty;

        private string m_zymc = string.Empty;

        private string m_zylm = string.Empty;

        /// <summary>
        /// Unlike the other fields this is an Image, not a string, and starts as null rather than
        /// empty.
        /// </summary>
        private Image m_zysltdz;

        private string m_wjdx = string.Empty;

        private string m_xzs = string.Empty;

        private string m_pj = string.Empty;

        private string m_zyxzdz = string.Empty;

        private string m_result = string.Empty;

        /// <summary>
        /// All text fields start as empty strings, so an unset value reads as "" rather than null.
        /// </summary>
        private string m_errors = string.Empty;

        #region 公共属性

        /// <summary>
        /// 资源ID
        /// </summary>
        public string id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// 资源格式简称，值为：gif  jpg  png  doc  docx  rtf  wmf  ppt  html  aiff  avi  mp3  wav  mid  rmi  mpg  mpeg  mov  mp4  3gp  rm  rmvb  wma  au  
        /// </summary>
        public string zygemc
        {
            get { return m_zygemc; }
            set { m_zygemc = value; }
        }

        /// <summary>
        /// 资源名称
        /// </summary>
        public string zymc
        {
            get { return m_zymc; }
            set { m_zymc = value; }
        }

        /// <summary>
        /// 资源类目
        /// </summary>
        public string zylm
        {
            get { return m_zylm; }
            set { m_zylm = value; }
        }

        /// <summary>
        /// 资源缩略图地址
        /// </summary>
        public Image zysltdz
        {
            get { return m_zysltdz; }
            set { m_zysltdz = value; }
        }

        /// <summary>
        /// 文件大小，单位KB
        /// </summary>
        public string wjdx
        {
            get { return m_wjdx; }
            set { m_wjdx = value; }
        }

        /// <summary>
        /// 下载数
        /// </summary>
        public string xzs
        {
            get { return m_xzs; }
            set { m_xzs = value; }
        }

        /// <summary>
        /// 评价
        /// </summary>
        public string pj
        {
            get { return m_pj; }
            set { m_pj = value; }
        }

        /// <summary>
        /// 下载资源地址
        /// </summary>
        public string zyxzdz
        {
            get { return m_zyxzdz; }
            set { m_zyxzdz = value; }
        }

        /// <summary>
        /// 请求结果，值为：success
        /// </summary>
        public string result
        {
            get { return m_result; }
            set { m_result = value; }
        }

        /// <summary>
        /// 请求异常信息
        /// </summary>
        public string errors
        {
            get { return m_errors; }
            set { m_errors = value; }
        }
        #endregion
    }
}
