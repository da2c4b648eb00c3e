using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using NORNELOR.Utils.Config;

namespace NORNELOR.Utils
{
    /// <summary>
    /// 资源中心接口调用：http://{OpenApiConfig.ServerName}/{相对路径}；出错时抛出异常
    /// </summary>
    public class OpenApiHelper
    {
        private const int Timeout = 15000;

        /// <summary>
        /// GET请求，参数为空值时也发送键名，返回响应内容
        /// </summary>
        public string Get(string relativePath, Dictionary<string, string> query)
        {
            string url = getUrl(relativePath);
            if (query != null && query.Count > 0)
            {
                url += "?" + string.Join("&", query.Select(p => p.Key + "=" + HttpUtility.UrlEncode(p.Value ?? "", Encoding.UTF8)));
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = Timeout;
            return readResponse(request);
        }

        /// <summary>
        /// multipart/form-data上传一个文件（表单名file，文件名uploadFileName）和表单字段，返回响应内容
        /// </summary>
        public string PostFile(string relativePath, string localFile, string uploadFileName, Dictionary<string, string> fields)
        {
            string boundary = "----NORNELOR" + System.Guid.NewGuid().ToString("N");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(getUrl(relativePath));
            request.Method = "POST";
            request.Timeout = Timeout;
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            using (MemoryStream body = new MemoryStream())
            {
                StringBuilder head = new StringBuilder();
                if (fields != null)
                {
                    foreach (KeyValuePair<string, string> field in fields)
                    {
                        head.AppendFormat("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}\r\n", boundary, field.Key, field.Value);
                    }
                }
                head.AppendFormat("--{0}\r\nContent-Disposition: form-data; name=\"file\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", boundary, uploadFileName);
                byte[] bytes = Encoding.UTF8.GetBytes(head.ToString());
                body.Write(bytes, 0, bytes.Length);
                bytes = File.ReadAllBytes(localFile);
                body.Write(bytes, 0, bytes.Length);
                bytes = Encoding.UTF8.GetBytes(string.Format("\r\n--{0}--\r\n", boundary));
                body.Write(bytes, 0, bytes.Length);
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    body.WriteTo(stream);
                }
            }
            return readResponse(request);
        }

        private static string getUrl(string relativePath)
        {
            return string.Format("http://{0}/{1}", OpenApiConfig.ServerName, relativePath);
        }

        private static string readResponse(HttpWebRequest request)
        {
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
