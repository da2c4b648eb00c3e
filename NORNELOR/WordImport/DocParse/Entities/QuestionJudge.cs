/*
 * Judge question: the constructor sets its STLX and ZKG codes, and addBracket has an empty body.
 */
namespace NORNELOR.WordImport.DocParse.Entities
{
    /// <summary>
    /// 判断题
    /// </summary>
    public class QuestionJudge : QuestionAbstract
    {



        public QuestionJudge()
        {
            STLX = "03";
            ZKG = "01";
        }

        internal void addBracket(string source)
        {

        }
    }
}
