/*
 * Collects post-parse notes; Content has no setter, but callers append to the list it returns.
 */
using System.Collections.Generic;

namespace NORNELOR.WordImport.DocParse
{
    /// <summary>
    /// 识别结果检查的说明信息
    /// </summary>
    public class AfterParserDiscribe
    {
        private IList<string> _content = new List<string>();
        public IList<string> Content
        {
            get { return _content; }
        }
    }
}
