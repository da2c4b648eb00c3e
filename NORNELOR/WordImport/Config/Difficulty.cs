/*
 * Pairs a difficulty level number with its display text; DifficultyConfig.Get builds one per key,
 * numbered from 1.
 */
namespace NORNELOR.WordImport.Config
{
    public class Difficulty
    {
        private int _level;
        /// <summary>
        /// 难度系数
        /// </summary>
        public int Level { get { return _level; } set { _level = value; } }
        private string _discribe;
        /// <summary>
        /// 描述
        /// </summary>
        public string Discribe { get { return _discribe; } set { _discribe = value; } }
    }
}
