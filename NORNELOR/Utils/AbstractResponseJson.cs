using Newtonsoft.Json;

namespace NORNELOR.Utils
{
    /// <summary>
    /// 资源中心接口返回JSON的基类，result为（success、fail），errors为异常信息
    /// </summary>
    public abstract class AbstractResponseJson
    {
        private string m_result = string.Empty;

        private string m_errors = string.Empty;

        /// <summary>
        /// 结果集，值为（success、fail）
        /// </summary>
        public string result
        {
            get { return m_result; }
            set { m_result = value; }
        }

        /// <summary>
        /// 异常类
        /// </summary>
        public string errors
        {
            get { return m_errors; }
            set { m_errors = value; }
        }

        /// <summary>
        /// 接口是否调用成功，由Valid设置
        /// </summary>
        [JsonIgnore]
        public bool Success { get; private set; }

        /// <summary>
        /// 校验返回的JSON，result为success或true时成功；不抛出异常
        /// </summary>
        public void Valid(string json)
        {
            Success = !string.IsNullOrEmpty(json) && (result == "success" || result == "true");
        }
    }
}
