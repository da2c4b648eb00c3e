using System.Collections;
using System.Collections.Generic;

namespace NORNELOR.WordImport.Config
{
    /// <summary>
    /// 试题识别的关键字集合：一级标题（试题域、答案域）与各题型的二级标题。
    /// 构造时不初始化关键字，由子类在设置Markup后调用各Init方法。
    /// </summary>
    public abstract class SearchKey
    {
        #region 公共属性
        /// <summary>
        /// 标记模板
        /// </summary>
        public MarkupTemplate Markup { get; set; }

        /// <summary>
        /// 题号样式
        /// </summary>
        public TitleTypeConfig TitleTypeConfig { get; set; }

        /// <summary>
        /// 选项样式
        /// </summary>
        public SelectOptionConfig SelectOptionConfig { get; set; }

        /// <summary>
        /// 一级标题（类型 - 关键字集合），由KeysFinder填充
        /// </summary>
        public Hashtable Region1Level { get; set; }

        /// <summary>
        /// 试题域二级标题，由KeysFinder填充
        /// </summary>
        public Hashtable RegionQuestion2Level { get; set; }

        /// <summary>
        /// 答案域二级标题，由KeysFinder填充
        /// </summary>
        public Hashtable RegionAnswer2Level { get; set; }

        /// <summary>
        /// Each region set below stays null until its Init method runs, so reading one earlier
        /// gives null.
        /// </summary>
        public HashSet<string> QuestionRegionStart { get; set; }

        public HashSet<string> AnswerRegionStart { get; set; }

        public HashSet<string> QuestionExplainRegionStart { get; set; }

        public HashSet<string> QuestionFillRegionStart { get; set; }

        public HashSet<string> QuestionSelectRegionStart { get; set; }

        public HashSet<string> QuestionMultiSelectRegionStart { get; set; }

        public HashSet<string> QuestionJudgeRegionStart { get; set; }

        public HashSet<string> QuestionComplexRegionStart { get; set; }

        public HashSet<string> AnswerExplainRegionStart { get; set; }

        public HashSet<string> AnswerFillRegionStart { get; set; }

        public HashSet<string> AnswerSelectRegionStart { get; set; }

        public HashSet<string> AnswerMultiSelectRegionStart { get; set; }

        public HashSet<string> AnswerJudgeRegionStart { get; set; }

        public HashSet<string> AnswerComplexRegionStart { get; set; }

        #endregion

        /// <summary>
        /// Only the two config objects are created here. Markup and every region set are left null.
        /// </summary>
        protected SearchKey()
        {
            // TitleTypeConfig and SelectOptionConfig are non-null after construction unless a
            // setter replaces them.
            TitleTypeConfig = new TitleTypeConfig();
            SelectOptionConfig = new SelectOptionConfig();
        }

        /// <summary>
        /// 可录入的题型
        /// </summary>
        public abstract IList<QuestionType> GetQuestionTypes();

        #region 初始化匹配

        /// <summary>
        /// Each base Init method assigns a new empty set and drops any earlier set along with its
        /// keywords. An override that calls base first and then adds keywords keeps them.
        /// </summary>
        public virtual void InitQuestionRegionStart()
        {
            QuestionRegionStart = new HashSet<string>();
        }

        public virtual void InitAnswerRegionStart()
        {
            AnswerRegionStart = new HashSet<string>();
        }

        public virtual void InitQuestionExplainRegionStart()
        {
            QuestionExplainRegionStart = new HashSet<string>();
        }

        public virtual void InitQuestionFillRegionStart()
        {
            QuestionFillRegionStart = new HashSet<string>();
        }

        public virtual void InitQuestionSelectRegionStart()
        {
            QuestionSelectRegionStart = new HashSet<string>();
        }

        public virtual void InitQuestionMultiSelectRegionStart()
        {
            QuestionMultiSelectRegionStart = new HashSet<string>();
        }

        public virtual void InitQuestionJudgeRegionStart()
        {
            QuestionJudgeRegionStart = new HashSet<string>();
        }

        public virtual void InitQuestionComplexRegionStart()
        {
            QuestionComplexRegionStart = new HashSet<string>();
        }

        public virtual void InitAnswerExplainRegionStart()
        {
            AnswerExplainRegionStart = new HashSet<string>();
        }

        public virtual void InitAnswerFillRegionStart()
        {
            AnswerFillRegionStart = new HashSet<string>();
        }

        /// <summary>
        /// This name ends in Region, not RegionStart, but it sets AnswerSelectRegionStart. An
        /// override must use this exact name.
        /// </summary>
        public virtual void InitAnswerSelectRegion()
        {
            AnswerSelectRegionStart = new HashSet<string>();
        }

        /// <summary>
        /// This one likewise sets AnswerMultiSelectRegionStart despite the shorter name.
        /// </summary>
        public virtual void InitAnswerMultiSelectRegion()
        {
            AnswerMultiSelectRegionStart = new HashSet<string>();
        }

        public virtual void InitAnswerJudgeRegionStart()
        {
            AnswerJudgeRegionStart = new HashSet<string>();
        }

        public virtual void InitAnswerComplexRegionStart()
        {
            AnswerComplexRegionStart = new HashSet<string>();
        }

        #endregion
    }
}
