namespace NORNELOR.Entity
{
    /// <summary>
    /// 根据章节获取资源信息的返回内容
    /// </summary>
    public class ResResult
    {
    }
}
