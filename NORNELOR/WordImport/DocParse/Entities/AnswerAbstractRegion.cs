/*
 * Shared state for answer regions: a markup manager, a search key and title, the parent Answer,
 * and the list of AnswerOption units, created on first read. Subclasses set _currentAnswer in
 * CreateUnit and add paragraphs to it. CreateBusinessData then turns each collected option into
 * its final content.
 */
using System.Collections.Generic;
using System.Collections;
using Novacode;
namespace NORNELOR.WordImport.DocParse.Entities
{
    public abstract class AnswerAbstractRegion : AbstractRegion
    {
        private MarkupManager _markup;
        /// <summary>
        /// Declares its own manager under the same name as the base one. Subclass code such as
        /// ParseSubOption reads this one, while StartParser in the base class reads the base one.
        /// </summary>
        public MarkupManager Markup
        {
            get
            {
                if (_markup == null)
                {
                    _markup = new MarkupManager();
                }
                return _markup;
            }
            set { _markup = value; }
        }
        //保存基本信息（相关按键，标题）

        public string SearchKey;
        public string Title;

        private Answer _parent;
        public Answer Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        protected AnswerOption _currentAnswer;
        private IList<AnswerOption> _answerOptions;
        public IList<AnswerOption> AnswerOptions
        {
            get
            {
                if (_answerOptions == null)
                {
                    _answerOptions = new List<AnswerOption>();
                }
                return _answerOptions;
            }
            set { _answerOptions = value; }
        }

        public abstract void CreateBusinessData();
    }
}
