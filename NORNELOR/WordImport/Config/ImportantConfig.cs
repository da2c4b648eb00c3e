/*
 * Maps importance texts to level codes by their position in Keys. Because the keys are the digits
 * "1" to "5" in order, each code equals its key.
 */
using System;
using System.Collections.Generic;

namespace NORNELOR.WordImport.Config
{
    public class ImportantConfig
    {
        public static string[] Keys = { "1", "2", "3", "4","5" };
        /// <summary>
        /// "4" sits at index 3 and gives "4". Anything else, including " 4" with a space, gives "".
        /// A null content throws.
        /// </summary>
        public static string GetCode(string content)
        {
            for (int i = 0; i < Keys.Length; i++)
            {
                if (content.Equals(Keys[i]))
                {
                    return (i + 1).ToString();
                }
            }
            return "";
        }

        public static IList<Important> Get()
        {
            IList<Important> items = new List<Important>();
            for (int i = 0; i < Keys.Length; i++)
            {
                items.Add(new Important { Level = i + 1, Discribe = Keys[i] });
            }
            return items;
        }
    }
}
