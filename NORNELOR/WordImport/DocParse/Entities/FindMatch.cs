/*
 * Result of a heading search: the matched marker's type and the text that matched. StartParser
 * passes it to the heading delegates.
 */
using System;

namespace NORNELOR.WordImport.DocParse.Entities
{
    public class FindMatch
    {
        private Type _type;

        public Type MarkType
        {
            get { return _type; }
            set { _type = value; }
        }


        private string _matched;

        public string Matched
        {
            get { return _matched; }
            set { _matched = value; }
        }
    }
}
