/*
 * Holds the question-number styles a document may use and the one currently chosen.
 * MarkupConfigFile saves CurrentTitleMode.ID and restores it through Get.
 */
using System;
using System.Collections.Generic;

namespace NORNELOR.WordImport.Config
{
    public class TitleTypeConfig
    {
        private TitleType _titleMode ;
        /// <summary>
        /// 题型编号
        /// </summary>
        public TitleType CurrentTitleMode { get { return _titleMode; } set { _titleMode = value; } }
        public IList<TitleType> AllTitleTypes { get; set; }

        /// <summary>
        /// Matches on the ID's string form, so "2" selects the second style. An unknown value, or
        /// null, silently returns the first style (ID 1) instead of failing.
        /// </summary>
        public TitleType Get(string type)
        {
            foreach (var item in AllTitleTypes)
            {
                if (item.ID.ToString().Equals(type))
                {
                    return item;
                }
            }
            return AllTitleTypes[0];
        }
        /// <summary>
        /// 默认标题类型
        /// </summary>
        /// <returns></returns>
        public IList<TitleType> GetTitleType()
        {
            IList<TitleType> items = new List<TitleType>();
            items.Add(new TitleType { ID = 1, Discribe = "1.", SplitMarkup = "." });
            items.Add(new TitleType { ID = 2, Discribe = "1．", SplitMarkup = "．" });
            items.Add(new TitleType { ID = 3, Discribe = "1、", SplitMarkup = "、" });
            items.Add(new TitleType { ID = 4, Discribe = "1,", SplitMarkup = "," });
            items.Add(new TitleType { ID = 5, Discribe = "1>", SplitMarkup = ">" });
            return items;
        }

        public TitleTypeConfig()
        {
            // AllTitleTypes is always null when the constructor starts, so every new instance gets
            // the five defaults and starts on ID 1.
            if (AllTitleTypes == null)
            {

                AllTitleTypes = GetTitleType();
            }
            CurrentTitleMode = AllTitleTypes[0];
        }
    }
}
