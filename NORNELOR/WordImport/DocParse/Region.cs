/*
 * Distinguishes a question region from an answer region.
 */
namespace NORNELOR.WordImport.DocParse
{
    public enum Region
    {
        Question,
        Answer
    }
}
