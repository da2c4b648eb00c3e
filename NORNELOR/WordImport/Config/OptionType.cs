/*
 * Names the numbering styles an option label can take.
 */
namespace NORNELOR.WordImport.Config
{
    /// <summary>
    /// 选项类型
    /// </summary>
    public enum OptionType
    {
        A,
        a,
        Num1,
        Num1AndBracket
    }
}
