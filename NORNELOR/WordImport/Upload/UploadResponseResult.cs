/*
 * Judges a parsed upload response. Valid sets Success only when Json has items and every code is
 * "0"; otherwise it throws with a message from GetError.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORNELOR.WordImport.Upload
{
    /// <summary>
    /// 试题上传接口的返回结果：每一项的状态码都为0时成功
    /// </summary>
    public class UploadResponseResult
    {
        public List<UploadResponseJson> Json { get; set; }

        public bool Success { get; private set; }

        /// <summary>
        /// 按状态码判断结果，失败时抛出带服务端失败信息的异常
        /// </summary>
        public void Valid(string json)
        {
            // A null or empty list counts as failure.
            Success = Json != null && Json.Count > 0 && Json.All(j => j.code == "0");
            if (!Success)
            {
                throw new Exception(GetError(json, this, null));
            }
        }

        /// <summary>
        /// 失败原因：异常信息，或服务端返回的失败项信息，或服务端的原始返回
        /// </summary>
        public static string GetError(string json, UploadResponseResult rp, Exception ex)
        {
            if (ex != null)
            {
                return ex.Message;
            }
            // Example: codes "0","1","2" with messages a, b, c give "b；c".
            if (rp != null && rp.Json != null && rp.Json.Any(j => j.code != "0"))
            {
                return string.Join("；", rp.Json.Where(j => j.code != "0").Select(j => j.msg));
            }
            // When no item failed, as with an empty list, the raw response text is used, or a
            // fixed note when that text is empty.
            return string.IsNullOrEmpty(json) ? "服务端无返回" : json;
        }
    }
}
