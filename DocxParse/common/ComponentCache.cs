/*
 * Holds one process-wide ComponentCache whose SearchKey is picked by subject on the first Init
 * call; later Init calls keep that instance and ignore their subject.
 */
using NORNELOR.WordImport.Config;
using NORNELOR.WordImport.Config.Math;

namespace DocxParse.common
{
    public class ComponentCache
    {
        public static ComponentCache Instance;
        public SearchKey SearchKey
        {
            get;
            set;
        }

        public static void Init(string subject)
        {
            if (Instance == null)
            {
                Instance = new ComponentCache();
                Instance.SearchKey = Instance.getSearchKey(subject);
            }
        }

        /// <summary>
        /// "math" gives a math search key built on the math markup template; "english" and any
        /// other subject give null.
        /// </summary>
        private NORNELOR.WordImport.Config.SearchKey getSearchKey(string subjectId)
        {
            switch (subjectId)
            {
                case "math":
                    return new SearchKeyMath(new MarkupTemplateMath());
                case "english":
                    break;
            }
            return null;
        }
    }
}
