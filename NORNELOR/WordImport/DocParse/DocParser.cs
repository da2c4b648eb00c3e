/*
 * Applies the given formatting rule to a document for a title type and returns whatever document
 * the rule produces.
 */
using NORNELOR.WordImport.DocParse.Entities;

using Novacode;

namespace NORNELOR.WordImport.DocParse
{
    public class DocParser
    {
        public static DocX FormattingDocx(DocX docx, Config.TitleType type, IFormattingRule rule)
        {
            return rule.FormattingDocx(docx, type);
        }
    }
}
