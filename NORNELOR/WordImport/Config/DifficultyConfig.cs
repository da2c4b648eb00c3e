/*
 * Maps difficulty texts to level codes through the position of each text in Keys: the first key is
 * level 1 and the last is level 5.
 */
using System;
using System.Collections.Generic;

namespace NORNELOR.WordImport.Config
{
    public class DifficultyConfig
    {
        public static string[] Keys = { "较易", "容易", "一般", "较难", "难" };
        /// <summary>
        /// Returns the 1-based position as a string, for example "一般" at index 2 gives "3". Unknown
        /// text gives "", and a null content throws because Equals is called on it.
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

        /// <summary>
        /// Builds a new list on every call, so callers can change it without affecting Keys.
        /// </summary>
        public static IList<Difficulty> Get()
        {
            IList<Difficulty> items = new List<Difficulty>();
            for (int i = 0; i < Keys.Length; i++)
            {
                items.Add(new Difficulty { Level = i + 1, Discribe = Keys[i] });
            }
            return items;
        }
    }
}
