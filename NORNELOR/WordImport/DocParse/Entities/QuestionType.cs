namespace NORNELOR.WordImport.DocParse.Entities
{
    public enum QuestionType
    {
        /// <summary>
        /// 单选
        /// </summary>
        SingleSelect,
        /// <summary>
        /// 多选
        /// </summary>
        MultiSelect,
        /// <summary>
        /// 填空题
        /// </summary>
        Fill,
        /// <summary>
        /// 题型解释，包含解析题，同时适用于无填空题，选作题
        /// </summary>
        Explain,
        /// <summary>
        /// Used when a question matches none of the types above.
        /// </summary>
        unknown
    }
}
