/*
 * Holds a shared view setting: a character count of 15 named for the question tree.
 */
namespace NORNELOR.WordImport.Config
{
    class ViewConfig
    {
        public static int QuestionTreeChars = 15;
    }
}
