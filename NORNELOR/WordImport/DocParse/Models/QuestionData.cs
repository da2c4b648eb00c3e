/*
 * A DataSet named "Questions" holding one table of that name with five string columns: TreeTitle,
 * QuestionType, Title, Tag and ParentID. The public constants give callers the table and column
 * names.
 */
using System.Data;

namespace NORNELOR.WordImport.DocParse.Models
{
    public class QuestionData:DataSet
    {
        public const string TreeTitle = "TreeTitle";
        public const string QuestionType = "QuestionType";
        public const string Title = "Title";
        public const string Tag = "Tag";
        public const string Questions = "Questions";
        public const string ParentID = "ParentID";
        private void BuildData()
        {

            DataTable questionsTable = new DataTable(Questions);

            questionsTable.Columns.Add(TreeTitle,typeof(string));
            questionsTable.Columns.Add(QuestionType,typeof(string));
            questionsTable.Columns.Add(Title,typeof(string));
            questionsTable.Columns.Add(Tag,typeof(string));
            questionsTable.Columns.Add(ParentID, typeof(string));

            questionsTable.TableName = Questions;
            Tables.Add(questionsTable);
            DataSetName = Questions;
        }
        /// <summary>
        /// Each new instance starts with the empty Questions table already added.
        /// </summary>
        public QuestionData()
        {
            BuildData();
        }
    }
}
