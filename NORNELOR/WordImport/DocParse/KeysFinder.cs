/*
 * Finds heading keywords in paragraph text for ExaminationParser. Its constructor fills three
 * tables on the SearchKey, each mapping a region Type to its HashSet of keywords. One table holds
 * the section level (questions or answers), one the question types and one the answer types. Each
 * search returns the type whose keyword appears earliest in the text and then removes that type
 * from its table, so a type can match at most once per finder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORNELOR.WordImport.Config;
using NORNELOR.WordImport.DocParse.Entities;
using System.Collections;

namespace NORNELOR.WordImport.DocParse
{
    public class KeysFinder
    {
        #region 变量定义

        public static int SearchChars = 10;
        private string _pargraphText = "";
        private SearchKey _searchKey;

        public SearchKey SearchKey
        {
            get { return _searchKey; }
            set { _searchKey = value; }
        }

        #endregion

        #region 初始构造

        /// <summary>
        /// Rebuilds all three tables on the given SearchKey, so a new finder restores any types
        /// removed by earlier matches on that SearchKey.
        /// </summary>
        public KeysFinder(SearchKey searchKey)
        {
            SearchKey = searchKey;
            create1LevelKeys();
            create2LevelQuestionKeys();
            create2LevelAnswerKeys();
        }
        #endregion

        #region 创建一级标题集合

        private void create1LevelKeys()
        {
            if (SearchKey.Region1Level == null)
            {
                SearchKey.Region1Level = new Hashtable();
            }
            
            // The table is cleared before filling because Hashtable.Add throws on a key that is
            // already present.
            SearchKey.Region1Level.Clear();
            addKeysToLevel(SearchKey.Region1Level, typeof(QuestionAbstractRegion), SearchKey.QuestionRegionStart);
            addKeysToLevel(SearchKey.Region1Level, typeof(AnswerAbstractRegion), SearchKey.AnswerRegionStart);
        }

        #endregion

        #region 创建二级答案标题集合
        private void create2LevelAnswerKeys()
        {
            if (SearchKey.RegionAnswer2Level == null)
            {
                SearchKey.RegionAnswer2Level = new Hashtable();
            }
            
            SearchKey.RegionAnswer2Level.Clear();
            addKeysToLevel(SearchKey.RegionAnswer2Level, typeof(AnswerExplainRegion), SearchKey.AnswerExplainRegionStart);
            addKeysToLevel(SearchKey.RegionAnswer2Level, typeof(AnswerFillRegion), SearchKey.AnswerFillRegionStart);
            addKeysToLevel(SearchKey.RegionAnswer2Level, typeof(AnswerMultiSelectRegion), SearchKey.AnswerMultiSelectRegionStart);
            addKeysToLevel(SearchKey.RegionAnswer2Level, typeof(AnswerSelectRegion), SearchKey.AnswerSelectRegionStart);
            addKeysToLevel(SearchKey.RegionAnswer2Level, typeof(AnswerJudgeRegion), SearchKey.AnswerJudgeRegionStart);
            addKeysToLevel(SearchKey.RegionAnswer2Level, typeof(AnswerComplexRegion), SearchKey.AnswerComplexRegionStart);
        }
        #endregion

        #region 创建二级试题标题集合
        private void create2LevelQuestionKeys()
        {
            if (SearchKey.RegionQuestion2Level == null)
            {
                SearchKey.RegionQuestion2Level = new Hashtable();
            }
            
            SearchKey.RegionQuestion2Level.Clear();
            addKeysToLevel(SearchKey.RegionQuestion2Level, typeof(QuestionExplainRegion), SearchKey.QuestionExplainRegionStart);
            addKeysToLevel(SearchKey.RegionQuestion2Level, typeof(QuestionFillRegion), SearchKey.QuestionFillRegionStart);
            addKeysToLevel(SearchKey.RegionQuestion2Level, typeof(QuestionMultiSelectRegion), SearchKey.QuestionMultiSelectRegionStart);
            addKeysToLevel(SearchKey.RegionQuestion2Level, typeof(QuestionSelectRegion), SearchKey.QuestionSelectRegionStart);
            addKeysToLevel(SearchKey.RegionQuestion2Level, typeof(QuestionJudgeRegion), SearchKey.QuestionJudgeRegionStart);
            addKeysToLevel(SearchKey.RegionQuestion2Level, typeof(QuestionComplexRegion), SearchKey.QuestionComplexRegionStart);
        }
        #endregion


        #region method
        /// <summary>
        /// A null keyword set leaves the type out of the table, so that type can never match.
        /// </summary>
        private void addKeysToLevel(Hashtable level, Type type, HashSet<string> keys)
        {
            if (keys != null)
            {
                level.Add(type, keys);
            }
        }

        /// <summary>
        /// Returns the match whose key stands first in the text, so a heading that also names
        /// another type, e.g. "单选题（与多选题不同）", opens the type it starts with.
        /// </summary>
        private FindMatch FindFrom(string source, Hashtable levelKeys)
        {
            _pargraphText = source;
            FindMatch findMatch = null;
            int foundAt = -1;
            // Hashtable enumeration order is not fixed. When two types match at the same position,
            // the strict < keeps whichever type was visited first.
            foreach (DictionaryEntry keyValue in levelKeys)
            {
                HashSet<string> levelSet = (HashSet<string>)keyValue.Value;
                // Within one type, the first keyword in set order that beats the best match so far
                // is taken, and the break skips that type's remaining keywords.
                foreach (string markup in levelSet)
                {
                    // Ordinal search compares exact characters without culture rules.
                    int at = _pargraphText.IndexOf(markup, StringComparison.Ordinal);
                    if (at > -1 && (findMatch == null || at < foundAt))
                    {
                        foundAt = at;
                        findMatch = new FindMatch() { MarkType = keyValue.Key as Type, Matched = markup };
                        break;
                    }
                }
            }
            if (findMatch != null)
            {
                // Removes the matched type from the table the SearchKey holds. For example, once a
                // 单选题 heading has matched, a later line containing only 单选题 finds nothing at this
                // level.
                levelKeys.Remove(findMatch.MarkType);
            }
            return findMatch;
        }

        public FindMatch Find1LevelFrom(string source)
        {
            return FindFrom(source, SearchKey.Region1Level);
        }

        public FindMatch FindQuestion2LevelFrom(string source)
        {
            return FindFrom(source, SearchKey.RegionQuestion2Level);
        }

        public FindMatch FindAnswer2LevelFrom(string source)
        {
            return FindFrom(source, SearchKey.RegionAnswer2Level);
        }
        #endregion
    }
}
