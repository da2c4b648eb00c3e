/*
 * Pairs an importance level number with its display text; ImportantConfig.Get builds one per key,
 * numbered from 1.
 */
namespace NORNELOR.WordImport.Config
{
    public class Important
    {
        private int _level;
        /// <summary>
        /// 重要性等级
        /// </summary>
        public int Level { get { return _level; } set { _level = value; } }
        private string _discribe;
        /// <summary>
        /// 描述
        /// </summary>
        public string Discribe { get { return _discribe; } set { _discribe = value; } }
    }
}
