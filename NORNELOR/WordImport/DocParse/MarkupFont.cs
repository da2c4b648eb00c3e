/*
 * Supplies the formatting for marker text inserted during parsing. Format builds a fresh
 * Formatting from the three fixed values on each read, so a caller that changes one copy leaves
 * the others alone.
 */
using System.Drawing;
using Novacode;

namespace NORNELOR.WordImport.DocParse
{
    /// <summary>
    /// 识别时插入的标记文字的格式：标记为红色，合并HTML时被去掉；替换的内容字符沿用所在文字的格式
    /// </summary>
    public static class MarkupFont
    {
        public static readonly Color Color = Color.Red;

        public static readonly double Size = 10.5;

        public static readonly bool IsBold = false;

        public static Formatting Format
        {
            // Size 10.5 is written as a w:sz value of 21 half-points.
            get { return new Formatting { FontColor = Color, Size = Size, Bold = IsBold }; }
        }

        /// <summary>
        /// null：插入的字符沿用被拆分文字的格式
        /// </summary>
        public static Formatting FormatContent
        {
            get { return null; }
        }
    }
}
