using NORNELOR.Utils;

namespace NORNELOR.Entity
{
    ///<summary>
    /// 同步上传接口JSON类
    /// </summary>
    public class JsUpLoad : AbstractResponseJson
    {
    }
}
