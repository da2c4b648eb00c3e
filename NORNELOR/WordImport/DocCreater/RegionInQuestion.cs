/*
 * Lists the content kinds that each built question carries inside its region.
 */
namespace NORNELOR.WordImport.DocCreater
{
    /// <summary>
    /// 构建中题型内部内容必有解析内容类型
    /// </summary>
    public enum RegionInQuestion
    {
        //解答,解析,难度,重要程度,目录，知识点
        Answer,
        AnswerDiscribe,
        Difficulty,
        Important,
        SectionDirectory,
        KnowLedgePoint
    }
}
