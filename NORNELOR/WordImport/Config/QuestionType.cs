/*
 * Pairs a parsed question entity type with the heading text that introduces it;
 * SearchKeyMath.GetQuestionTypes fills a list of these.
 */
using System;

namespace NORNELOR.WordImport.Config
{
    /// <summary>
    /// 匹配的标记类型
    /// </summary>
    public class QuestionType
    {
        private Type _type;
        private string _discribe;

        public Type Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string Discribe
        {
            get { return _discribe; }
            set { _discribe = value; }
        }
    }
}
