namespace NORNELOR.WordImport.DocParse
{
    /// <summary>
    /// 题干内的区域
    /// </summary>
    public enum QuestionInsideRegion
    {
        /// <summary>
        /// 标题栏
        /// </summary>
        Title,
        /// <summary>
        /// 选项内容
        /// </summary>
        Options,
        /// <summary>
        /// 子问题
        /// </summary>
        SubQuestion,
        /// <summary>
        /// 问题答案
        /// </summary>
        Answer,
        /// <summary>
        /// 答案解析
        /// </summary>
        AnswerDiscribe,
        /// <summary>
        /// 难度
        /// </summary>
        Difficulty,
        /// <summary>
        /// 重要程度
        /// </summary>
        Important,
        /// <summary>
        /// 知识点
        /// </summary>
        KnowledgePoint,
        /// <summary>
        /// 章节目录
        /// </summary>
        SectionDirectory,

        /// <summary>
        /// Used when a paragraph matches none of the regions above.
        /// </summary>
        unknown
    }
}
