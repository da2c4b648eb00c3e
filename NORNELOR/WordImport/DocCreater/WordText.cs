/*
 * One run of Word text with colour and boldness; a run with only IsWarp set stands for a line
 * break.
 */
using Microsoft.Office.Interop.Word;

namespace NORNELOR.WordImport.DocCreater
{
    /// <summary>
    /// 写入Word的一段文字及其颜色、加粗；IsWarp为换行
    /// </summary>
    public class WordText
    {
        public string Text { get; set; }

        public WdColor Color { get; set; }

        public int Bold { get; set; }

        public bool IsWarp { get; set; }
    }
}
