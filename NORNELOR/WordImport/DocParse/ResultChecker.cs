/*
 * Validates a parsed Examination and collects messages into three lazily created lists: Error,
 * Warning and Discribe, a summary. Start runs the checks in a fixed order: whether any questions
 * exist, consecutive numbering of questions and then answers, per-region question versus answer
 * counts, option counts of select questions, input marks on fill questions, and finally the
 * totals. The checks only read the Examination and only add text. A failing check never stops the
 * ones after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NORNELOR.WordImport.DocParse.Entities;

namespace NORNELOR.WordImport.DocParse
{
    public class ResultChecker
    {
        public ResultChecker(Examination examination)
        { this._examination = examination; }
        /// <summary>
        /// Every check reads this. Examination.Answer must not be null, since answerIdsCheck,
        /// questionIdsInAnswerIdsCheck and getAnswersTotal use it without a test.
        /// </summary>
        private Examination _examination;
        public Examination Examination
        {
            get { return _examination; }
            set { _examination = value; }
        }
        /// <summary>
        /// Created lazily and never cleared, so calling Start twice appends a second set of
        /// messages to the same lists.
        /// </summary>
        private AfterParserDiscribe _discribe;
        public AfterParserDiscribe Discribe
        {

            get {
                if (_discribe == null)
                {
                    _discribe = new AfterParserDiscribe();
                }
                return _discribe; }
            set { _discribe = value; }
        }
        private AfterParserError _error;
        public AfterParserError Error
        {

            get {
                if (_error == null)
                {
                    _error = new AfterParserError();
                }
                return _error; }
            set { _error = value; }
        }
        private AfterParserWarning _warning;
        public AfterParserWarning Warning
        {

            get
            {
                if (_warning == null)
                {
                    _warning = new AfterParserWarning();
                }
                return _warning;
            }
            set { _warning = value; }
        }
        private const string QuestionIDsCheckFailFormat="试题部分的题号从当前第{0}题开始发生错误";
        private const string AnswerIDsCheckFailFormat = "答案部分题号从当前第{0}题开始发生错误";
        private const string QuestionTotalFormat = "{0}共{1}道";
        public void GetResult()
        {

        }
        /// <summary>
        /// The call order sets only the order of messages within each list.
        /// </summary>
        public void Start()
        {
            hasQuestionCheck();
            questionIdsCheck();
            answerIdsCheck();
            questionIdsInAnswerIdsCheck();
          
            selectOptionsQualityCheck();
            questionFillHasInputCheck();
            questionExplainHasSubQuestionCheck();
            questionExplainInAnswerCheck();
            getTotal();
        }
    

        /// <summary>
        /// 检查是否解析到试题
        /// </summary>
        private void hasQuestionCheck()
        { 
            // Every question region must be empty for this error.
            if (Examination.QuestionRegions.Count == 0 || Examination.QuestionRegions.All(r => r.Questions.Count==0))
            {
                Error.Content.Add("当前文档中未解析到任何试题");      
            }
        }
        /// <summary>
        /// 检查解析后的问题题号是否连续
        /// </summary>
        private void questionIdsCheck()
        {

            // tq is the next expected top-level number and runs across all regions, so numbering
            // must continue from one region into the next. Questions with a non-null ParentID are
            // skipped. For IDs 1,2 | 3,5 the check fails when tq is 4, and 4 is reported.
            int tq = 1;
            int questionIndex = 0;
            foreach (var region in Examination.QuestionRegions)
            {
                foreach (var a in region.Questions)
                {
                    if (a.ParentID == null)
                    {
                        // Exact string comparison, so an ID such as "01" or " 1" counts as a break
                        // in the sequence.
                        if (!a.ID.Equals(tq.ToString()))
                        {
                            questionIndex = tq;
                            // The break leaves the current region, and the check below stops the
                            // outer loop, so the first failing number is kept.
                            break;
                        }
                        tq++;
                    }
                }
                if (!questionIndex.Equals(0)) break;

            }
            if (!questionIndex.Equals(0))
            {
                Error.Content.Add(string.Format(QuestionIDsCheckFailFormat,questionIndex ));
            }
            
        }
        /// <summary>
        /// 检查解析后的答案题号是否连续
        /// </summary>
        private void answerIdsCheck(){
             // Same scan as for questions, but over every answer option's QuestionID with no
             // parent filtering. For 1,2,4 the report is 3.
             int ta = 1;
            int answerIndex=0;
            foreach (var region in Examination.Answer.AnswerRegions)
            {
                foreach (var a in region.AnswerOptions)
                {

                    if (!a.QuestionID.Equals(ta.ToString()))
                    {
                        answerIndex = ta;
                        break;
                    }
                    ta++;
                }
                if (!answerIndex.Equals(0)) break;

            }
            if (!answerIndex.Equals(0))
            {
                Error.Content.Add(string.Format(AnswerIDsCheckFailFormat,answerIndex ));
            }
        }

        /// <summary>
        /// 将试题部分的题号和答案部分的题号进行匹配检查
        /// </summary>
        private void questionIdsInAnswerIdsCheck()
        {
            // With no answer regions the check returns silently, without a warning.
            int count = Examination.Answer.AnswerRegions.Count;
            if(count.Equals(0))
                return;
            // A difference in region count produces one warning and skips the per-region
            // comparison.
            if (!Examination.QuestionRegions.Count.Equals(Examination.Answer.AnswerRegions.Count))
            {
                Warning.Content.Add("试题部分和答案部分解析后题型数量不匹配");
                return;
            }
            for (int i = 0; i < Examination.QuestionRegions.Count; i++)
            {
                QuestionAbstractRegion qAbstractRegion = Examination.QuestionRegions[i];
                AnswerAbstractRegion aAbstractRegion = Examination.Answer.AnswerRegions[i];
                int qCount = qAbstractRegion.Questions.Count;
                
                // Uses an exact type match. For a complex region, only questions with a null or
                // empty ParentID are counted against the answer options.
                if (qAbstractRegion.GetType() == typeof(QuestionComplexRegion))
                {
                    qCount = 0;
                    foreach (var l in qAbstractRegion.Questions)
                    {
                        if (string.IsNullOrEmpty(l.ParentID))
                        {
                            qCount++;
                        }
                    }
                }
                if (!qCount.Equals(aAbstractRegion.AnswerOptions.Count))
                {
                    // Only the first mismatching region is reported, numbered from 1 via i + 1.
                    Warning.Content.Add(string.Format("试题部分的第【{0}】部分（{1}）和答案部分的数量不匹配", (i + 1), qAbstractRegion.QuestionType));
                    return;
                }
                
            }
        }


        /// <summary>
        /// Maps an exact region type to its Chinese type label; any other type, including
        /// subclasses, gets the unknown label.
        /// </summary>
        private  string  getQuestionType(Type type)
        {
            if (type.Equals(typeof(QuestionSelectRegion)))
            {
                return "单选题";
            }
            else if (type.Equals(typeof(QuestionFillRegion)))
            {
                return "填空题";
            }
            else if (type.Equals(typeof(QuestionMultiSelectRegion)))
            {
                return "多选题";
            }
            else if (type.Equals(typeof(QuestionExplainRegion)))
            {
                return "简答题";
            }
            else if (type.Equals(typeof(QuestionComplexRegion)))
            {
                return "综合题";
            }
            else
            {
                return "未知题型";
            }
        }

        /// <summary>
        /// 检查解析出来的选择题部分的选项质量，
        /// 选项数量少于最多选项数量的题将被提示
        /// </summary>
        private void selectOptionsQualityCheck()
        {
            // Skipped when there is no select region or it is not among QuestionRegions.
            if (Examination.QuestionSelectRegion == null)
                return;
            if (Examination.QuestionRegions.IndexOf(Examination.QuestionSelectRegion) == -1)
                return;
            // The largest option count across the region is taken as the expected count. A
            // question with any other count is reported by its 1-based position in the region, not
            // by its ID. Counts 4,4,3 report "3".
            int maxOptionCount = 0;
            var questions = Examination.QuestionSelectRegion.Questions;
            // The cast throws if any question in this region is not a QuestionSelect.
            foreach (QuestionSelect select in questions)
            {
                int qCount = select.Options.Count;
                if (maxOptionCount < qCount)
                {
                    maxOptionCount = qCount;
                }
            }
            // A zero maximum, which includes an empty region, becomes an error rather than a
            // warning.
            if (maxOptionCount.Equals(0))
            {
                Error.Content.Add("选择题部分所有题未识别到选项");
                return;
            }
            List<string> indexList = new List<string>();
            for (int i = 0; i < questions.Count; i++)
            {
                int c = ((QuestionSelect)questions[i]).Options.Count;
                if (!c.Equals(maxOptionCount))
                {
                    indexList.Add((i + 1).ToString());
                }
            }

            if (indexList.Count > 0)
            {
                Warning.Content.Add(string.Format("选择题部分【{0}】各题的选项解析可能有误，请注意格式", getListString(indexList, ",")));
            }


        }
        /// <summary>
        /// 对各题相同的类型试题进行合并处理成字符串
        /// </summary>
        /// <param name="source">源列表</param>
        /// <param name="splitChar">分割字符串</param>
        private string getListString(IList<string> source, string splitChar)
        {
            // Joins the items with splitChar and no trailing separator: ["1","3"] with "," gives
            // "1,3", and an empty list gives "".
            StringBuilder sb = new StringBuilder();
            for (int j = 0; j < source.Count; j++)
            {
                if (j < source.Count - 1)
                {
                    sb.Append(source[j]);
                    sb.Append(splitChar);
                }
                else
                {
                    sb.Append(source[j]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 检查填空题是否有录入标识
        /// </summary>
        private void questionFillHasInputCheck()
        {

            if (Examination.QuestionFillRegion == null)
                return;
            if (Examination.QuestionRegions.IndexOf(Examination.QuestionFillRegion) == -1)
                return;
            List<string> indexs = new List<string>();
            int i = 0;
            foreach (QuestionFill f in Examination.QuestionFillRegion.Questions)
            {
                i++;
                // A question is reported by its ID when Inputs is null or empty.
                if (f.Inputs != null)
                    if (!f.Inputs.Count.Equals(0))
                        continue;

                indexs.Add(f.ID);

            }
            if (indexs.Count > 0)
            {
                Error.Content.Add(string.Format("填空题部分【{0}】各题未找到录入标识，请注意格式", getListString(indexs, ",")));
            }


        }
        private void questionExplainHasSubQuestionCheck() { 

        }

        private void questionExplainInAnswerCheck()
        {

        }

        /// <summary>
        ///获取试题和答案的解析信息显示
        /// </summary>
        private void getTotal()
        {
            getQuestionsTotal();
            getAnswersTotal();
        }


        /// <summary>
        /// For the complex region, only questions whose QuestionType equals the complex-question
        /// label are counted, which leaves out sub-questions carrying other labels.
        /// </summary>
        private void getQuestionsTotal()
        {
            List<string> list = new List<string>();
            foreach (var region in Examination.QuestionRegions)
            {
                if (region.GetType() != typeof(QuestionComplexRegion))
                {
                    list.Add(string.Format(QuestionTotalFormat, region.QuestionType, region.Questions.Count));
                }
                else
                {
                    int c = 0;
                    foreach (var l in region.Questions)
                    {
                        if (l.QuestionType == "综合题")
                        {
                            c++;
                        }
                    }
                    list.Add(string.Format(QuestionTotalFormat, region.QuestionType, c));
                }
            }
            // With no question regions, a fixed "none found" sentence replaces the list.
            string temp = Examination.QuestionRegions.Count > 0 ? string.Format("本次共解析到试题【{0}】", getListString(list, ",")) : "本次解析未发现试题域标签或试题域内容为空";
            
            Discribe.Content.Add(temp);

        }
        private void getAnswersTotal()  
        {
            List<string> list = new List<string>();
            foreach (var region in Examination.Answer.AnswerRegions)
            {
                // Answer totals are labelled with each region's SearchKey rather than a question
                // type name.
                list.Add(string.Format(QuestionTotalFormat, region.SearchKey, region.AnswerOptions.Count));
            }
            string temp = Examination.Answer.AnswerRegions.Count > 0 ? string.Format("本次共解析到答案【{0}】", getListString(list, ",")) : "本次解析未发现答案域标签或答案域内容为空";
          
            Discribe.Content.Add(temp);
        }
    }
}
