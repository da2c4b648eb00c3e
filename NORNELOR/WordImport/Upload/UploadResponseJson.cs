/*
 * Only the exact string "0" in code counts as success in UploadResponseResult.
 */
namespace NORNELOR.WordImport.Upload
{
    /// <summary>
    /// 试题上传接口返回的一项：状态码（0为成功）和信息
    /// </summary>
    public class UploadResponseJson
    {
        public string code { get; set; }

        public string msg { get; set; }
    }
}
