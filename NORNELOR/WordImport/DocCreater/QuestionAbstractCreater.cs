/*
 * Builds lists of WordText runs that describe blank question skeletons; nothing here writes to
 * Word. A run holds either colored text or, when IsWarp is set, a line break. The constructor
 * stores the SearchKey and template, replaces the template's MarkTemplate with the SearchKey's
 * Markup, then builds OtherRegions from those titles and placeholders. Subclasses implement
 * GetSingle and GetSingleForComplex, with Compose, AddOptions and AddOtherRegions available as
 * protected helpers. GetMultiple concatenates GetSingle results for consecutive question numbers.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Word;
using NORNELOR.WordImport.Config;
using NORNELOR.WordImport.DocCreater.Entities;

namespace NORNELOR.WordImport.DocCreater
{
    /// <summary>
    /// 抽象创建器
    /// </summary>
    public abstract class QuestionAbstractCreater
    {
        /// <summary>
        /// 检索器键名
        /// </summary>
        private SearchKey _searchKey;
        /// <summary>
        /// 第二层标记
        /// </summary>
        public System.Collections.Generic.IList<OtherRegionInQuestion> OtherRegions;
        private QuestionAbstractTemplate _questionTemplate;

        /// <summary>
        /// 试题模板
        /// </summary>
        public QuestionAbstractTemplate QuestionTemplate
        {
            get { return _questionTemplate; }
            set { _questionTemplate = value; }
        }
        public SearchKey SearchKey
        {
            get { return _searchKey; }
            set { _searchKey = value; }
        }

        /// <summary>
        /// 添加题号title[
        /// </summary>
        /// <param name="words"></param>
        /// <param name="currentQuestionId"></param>
        public void AddTitleParagraph(IList<WordText> words, int currentQuestionId)
        {
            // Emits the number, the separator from the current title mode, and the template stem
            // as three runs with no line break. Compose adds the break afterwards.
            words.Add(new WordText() { Color = WdColor.wdColorBlack, Text = currentQuestionId.ToString(), Bold = 0});
            words.Add(new WordText() { Color = WdColor.wdColorBlack, Text = SearchKey.TitleTypeConfig.CurrentTitleMode.SplitMarkup});
            words.Add(new WordText() { Color = WdColor.wdColorBlack, Text = QuestionTemplate.Title, Bold = 0 });
        }

        /// <summary>
        /// 添加其他信息
        /// </summary>
        /// <param name="source"></param>
        /// <param name="type"></param>
        private void addOther(IList<WordText> source, RegionInQuestion type)
        {
            // The line is ContentTitle, two spaces, ContentTemplate, two spaces, then a break. For
            // QuestionSelectTemplate the answer line is the answer content title followed by "  A
            // ". getRegionInQuestion returns null when no entry has this Type.
            OtherRegionInQuestion region = getRegionInQuestion(type);
            source.Add(new WordText() { Color = WdColor.wdColorBlack, Text = string.Format("{0}  {1}  ",region.ContentTitle, region.ContentTemplate), Bold = 0 });
            source.Add(new WordText() {IsWarp=true});
        }
        /// <summary>
        /// 添加答案
        /// </summary>
        /// <param name="source"></param>
        public void AddAnswer(IList<WordText> source)
        {
            // Each Add method is gated by its template flag. All the flags default to false, so
            // nothing is added until a caller turns them on.
            if (QuestionTemplate.HasAnswer)
            {
                addOther(source,RegionInQuestion.Answer);
            }
        }
        /// <summary>
        /// 添加答案解析
        /// </summary>
        /// <param name="source"></param>
        public void AddAnswerDiscribe(IList<WordText> source)
        {
            if (QuestionTemplate.HasAnswerDescribe)
            {
                addOther(source, RegionInQuestion.AnswerDiscribe);
            }
        }

        /// <summary>
        /// 添加难易度
        /// </summary>
        /// <param name="source"></param>
        public void AddDifficulty(IList<WordText> source)
        {
            if (QuestionTemplate.HasDifficulty)
            {
                addOther(source, RegionInQuestion.Difficulty);
            }
        }
        /// <summary>
        /// 添加重要性
        /// </summary>
        /// <param name="source"></param>
        public void AddImportant(IList<WordText> source)
        {
            if (QuestionTemplate.HasImportant)
            {
                addOther(source, RegionInQuestion.Important);
            }
        }

        /// <summary>
        /// 添加知识点
        /// </summary>
        /// <param name="source"></param>
        public void AddKnowLedgePoint(IList<WordText> source)
        {
            if (QuestionTemplate.HasKnowLedgePoint)
            {
                addOther(source, RegionInQuestion.KnowLedgePoint);
            }
        }
        /// <summary>
        /// 添加章节目录
        /// </summary>
        /// <param name="source"></param>
        public void AddSectionDirectory(IList<WordText> source)
        {
            if (QuestionTemplate.HasSectionDirectory)
            {
                addOther(source, RegionInQuestion.SectionDirectory);
            }
        }
        /// <summary>
        /// 获取RegionInQuestion实体
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private OtherRegionInQuestion getRegionInQuestion(RegionInQuestion type)
        {
            // Linear search; the first entry whose Type matches wins.
            foreach (OtherRegionInQuestion r in OtherRegions)
            {
                if (r.Type.Equals(type))
                {
                    return r;
                }
            }
            return null;
        }
        /// <summary>
        /// 初始化其他标记
        /// </summary>
        public void InitOtherRegions()
        {
            // Builds a new list with one entry for each of the six kinds the Add methods use.
            // Texts are copied at call time, so later changes to the template's strings show up
            // only after calling this again.
            OtherRegions=new List<OtherRegionInQuestion>();
            OtherRegions.Add(new OtherRegionInQuestion() {Type = RegionInQuestion.Answer, RedMarkup = QuestionTemplate.MarkTemplate.Answer, ContentTemplate = QuestionTemplate.Answer, ContentTitle = QuestionTemplate.MarkTemplate.AnswerContentTitle});
            OtherRegions.Add(new OtherRegionInQuestion(){Type = RegionInQuestion.AnswerDiscribe,RedMarkup = QuestionTemplate.MarkTemplate.AnswerDiscribe,ContentTemplate = QuestionTemplate.AnswerDiscirbe,ContentTitle = QuestionTemplate.MarkTemplate.AnswerDiscribeTitle});
            OtherRegions.Add(new OtherRegionInQuestion(){Type = RegionInQuestion.Difficulty,RedMarkup = QuestionTemplate.MarkTemplate.Difficulty,ContentTemplate = QuestionTemplate.Difficulty,ContentTitle = QuestionTemplate.MarkTemplate.DifficultyTitle});
            OtherRegions.Add(new OtherRegionInQuestion(){Type = RegionInQuestion.Important,RedMarkup = QuestionTemplate.MarkTemplate.Important,ContentTemplate = QuestionTemplate.Important,ContentTitle = QuestionTemplate.MarkTemplate.ImportantTitle});
            OtherRegions.Add(new OtherRegionInQuestion(){Type = RegionInQuestion.KnowLedgePoint,RedMarkup = QuestionTemplate.MarkTemplate.KnowLedgePoint,ContentTemplate = QuestionTemplate.KnowledgePoint,ContentTitle = QuestionTemplate.MarkTemplate.KnowLedgePointTitle});
            OtherRegions.Add(new OtherRegionInQuestion(){Type = RegionInQuestion.SectionDirectory,RedMarkup = QuestionTemplate.MarkTemplate.SectionDirectory,ContentTemplate = QuestionTemplate.SectionDirectory,ContentTitle = QuestionTemplate.MarkTemplate.SectionDirectoryTitle});
        }

        /// <summary>
        /// 各题型的生成：使用识别所用的标记模板，生成的"答案："等标题才能被识别
        /// </summary>
        protected QuestionAbstractCreater(SearchKey searchKey, QuestionAbstractTemplate questionTemplate)
        {
            SearchKey = searchKey;
            QuestionTemplate = questionTemplate;
            // This must run before InitOtherRegions, which reads the content titles from
            // MarkTemplate; otherwise the titles would come from the previous or default template.
            QuestionTemplate.MarkTemplate = searchKey.Markup;
            InitOtherRegions();
        }

        /// <summary>
        /// 一道题：题号和题干、addBody写入的行（如选项），再加答案等行；综合题中的小题只带答案、解析行
        /// </summary>
        protected IList<WordText> Compose(int currentQuestionID, bool forComplex, Action<IList<WordText>> addBody)
        {
            // A normal question gets its title runs, a break, the body, then up to six extra lines
            // in a fixed order. A sub-question of a composite question gets a parenthesized number
            // and only the answer and explanation lines. addBody may be null.
            IList<WordText> words = new List<WordText>();
            if (forComplex)
                AddTitleForComplexParagraph(words, currentQuestionID);
            else
                AddTitleParagraph(words, currentQuestionID);
            words.Add(new WordText() { IsWarp = true });
            if (addBody != null)
                addBody(words);
            if (forComplex)
            {
                AddAnswer(words);
                AddAnswerDiscribe(words);
            }
            else
            {
                AddOtherRegions(words);
            }
            return words;
        }

        /// <summary>
        /// 选项行，如"A."，选项与分隔符的样式取自SearchKey
        /// </summary>
        protected void AddOptions(IList<WordText> words, OptionType optionType, int optionCount)
        {
            // Takes the second character of DisplayType as the separator after each option letter.
            // For a DisplayType of "A." each option would be written as the letter followed by
            // "."; a DisplayType shorter than two characters makes Substring throw.
            string split = SearchKey.SelectOptionConfig.Current.DisplayType.Substring(1, 1);
            // Each option gets its own line: the option text with the separator, then a break.
            foreach (string option in SelectOptionType.GetAllOptions(optionType, optionCount))
            {
                words.Add(new WordText() { Color = WdColor.wdColorBlack, Text = option + split, Bold = 0 });
                words.Add(new WordText() { IsWarp = true });
            }
        }

        /// <summary>
        /// 答案、解析、难度、重要性、知识点、章节目录行（按模板设置）
        /// </summary>
        protected void AddOtherRegions(IList<WordText> words)
        {
            // Fixed order: answer, answer explanation, difficulty, importance, knowledge point,
            // section directory. Each line appears only if its flag is set.
            AddAnswer(words);
            AddAnswerDiscribe(words);
            AddDifficulty(words);
            AddImportant(words);
            AddKnowLedgePoint(words);
            AddSectionDirectory(words);
        }

        /// <summary>
        /// 获取单个
        /// </summary>
        /// <param name="currentQuestionID"></param>
        /// <returns></returns>
        public abstract IList<WordText> GetSingle( int currentQuestionID);
        /// <summary>
        /// 获取单个综合题中的小题
        /// </summary>
        /// <param name="currentQuestionID"></param>
        /// <returns></returns>
        public abstract IList<WordText> GetSingleForComplex( int currentQuestionID);
        /// <summary>
        /// 获取多个
        /// </summary>
        /// <param name="startQuestionID"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public IList<WordText> GetMultiple(int startQuestionID, int total)
        {
            IList<WordText> words = new List<WordText>();
            // For start 5 and total 3, this appends the runs of GetSingle(5), (6) and (7) one
            // after another. A total of 0 or less returns an empty list.
            for (int i = 0; i < total; i++)
            {
                IList<WordText> current = GetSingle(startQuestionID+i);
                foreach (var w in current)
                {
                    words.Add(w);
                }
            }
            return words;
        }

        /// <summary>
        ///添加综合题中的小题标签
        /// </summary>
        /// <param name="words"></param>
        /// <param name="currentQuestionId"></param>
        public void AddTitleForComplexParagraph(IList<WordText> words, int currentQuestionId)
        {
            // Uses full-width parentheses, so number 2 is written as "（2）". The separator and stem
            // follow exactly as in AddTitleParagraph.
            words.Add(new WordText() { Color = WdColor.wdColorBlack, Text = string.Format("（{0}）", currentQuestionId.ToString()), Bold = 0 });
            words.Add(new WordText() { Color = WdColor.wdColorBlack, Text = SearchKey.TitleTypeConfig.CurrentTitleMode.SplitMarkup });
            words.Add(new WordText() { Color = WdColor.wdColorBlack, Text = QuestionTemplate.Title, Bold = 0 });
        }
    }
}
