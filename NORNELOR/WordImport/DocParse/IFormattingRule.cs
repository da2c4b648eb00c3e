/*
 * Declares a rule that formats a DocX for a given title type and returns the document.
 */
using Novacode;
using NORNELOR.WordImport.Config;

namespace NORNELOR.WordImport.DocParse
{
    /// <summary>
    /// 样式操作规则。对文档格式中的数字部分及选项部分*进行的格式处理，
    /// </summary>
    public interface IFormattingRule
    {
        DocX FormattingDocx(DocX docx, TitleType title);
    }
}
