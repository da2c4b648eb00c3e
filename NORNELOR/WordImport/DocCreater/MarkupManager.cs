/*
 * Inserts recognition tags into the open Word document at the caret, driving Word entirely through
 * Application.Selection. Each public Insert method first reads the current line's text and
 * validates it or removes duplicates, checking against the MarkupTemplate strings. It then adds
 * colored, bolded runs through addText. addText counts its offset from the caret, and the helpers
 * leave the caret at line start with HomeKey. For that reason, a step that adds several pieces
 * inserts them right to left, or all at offset 0 in reverse order. The caret position is the state
 * shared between calls. A failed check returns false and leaves a message in Error.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Word;
using NORNELOR.WordImport.Config;
using NORNELOR.WordImport.DocParse;
using Application = Microsoft.Office.Interop.Word.Application;
using Range = Microsoft.Office.Interop.Word.Range;
using System.Reflection;
using Selection = Microsoft.Office.Interop.Word.Selection;
namespace NORNELOR.WordImport.DocCreater
{
    public class MarkupManager
    {
        /// <summary>
        /// 标记模板
        /// </summary>
        private MarkupTemplate _template;

        public MarkupTemplate MarkupTemplate
        {
            get
            {
                // Created on first read, so a caller that never assigns a template gets a default
                // MarkupTemplate; its strings drive every check and insert below.
                if (_template == null)
                {
                    _template = new MarkupTemplate();
                }
                return _template;
            }
            set { _template = value; }
        }

        /// <summary>
        /// wordApplication应用程序对象
        /// </summary>
        private Application _wordApplication;

        /// <summary>
        /// 所有错误
        /// </summary>
        private string _error;

        public Application WordApplication
        {
            get { return _wordApplication; }
            set { _wordApplication = value; }
        }

        /// <summary>
        /// Only the failure paths assign this. It therefore keeps the last failure message even
        /// after later calls succeed.
        /// </summary>
        public string Error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// 当前操作行的文本
        /// </summary>
        private string _currentRowText = "";

        /// <summary>
        /// Only stores the application. The text affected is wherever that application's Selection
        /// stands when each Insert method runs.
        /// </summary>
        public MarkupManager(Application wordApplication)
        {
            WordApplication = wordApplication;
        }

        /// <summary>
        /// 清除光标前的空格
        /// </summary>
        private int clearStartBlank()
        {
            // Deletes one leading space, tab or full-width space per pass until the first character
            // of the line is none of them. It returns how many were removed.
            int count = 0;
            while (true)
            {
                Selection selection = WordApplication.Selection;
                selection.HomeKey();
                // HomeKey moves the caret to line start, and extending by one character makes
                // range.Text that first character. On an empty line that character is the
                // paragraph mark, which ends the loop.
                selection.MoveEnd(WdUnits.wdCharacter, 1);
                Range range = selection.Range;
                string text = range.Text;
                if (!text.Equals(" ") && !text.Equals("\t") && !text.Equals("\u3000"))
                {
                    break;
                }
                range.Delete(WdUnits.wdCharacter, 1);
                count++;
            }
            // 全部清除空格后，光标定位在当前行起始处
            WordApplication.Selection.HomeKey();
            return count;
        }

        /// <summary>
        /// 获取当前行的文本
        /// </summary>
        /// <returns></returns>
        private string  getCurrentRowText()
        {
            string rowText = "";
            Selection selection = WordApplication.Selection;
            selection.HomeKey(WdUnits.wdLine);
            // The selection runs from line start through one line unit, so the text includes the
            // trailing line mark. Trim removes that mark together with leading and trailing
            // blanks, including the full-width space.
            selection.MoveEnd(WdUnits.wdLine, 1);
            Range range = selection.Range;
            rowText = range.Text.Trim();
            // Collapses back to line start. InsertTitle, addNormalMarkup and addContent insert
            // their text counting from here.
            selection.HomeKey();
            return rowText;
        }

        /// <summary>
        /// 插入题号和题干
        /// </summary>
        /// <returns></returns>
        public bool InsertTitle(TitleType checkType)
        {
            // 检查当前行是否已包含题号和题干标签
            _currentRowText = getCurrentRowText();
            // A line is refused only when both tags are present; a line with just one of them goes
            // on to the separator checks.
            if (_currentRowText.Contains(MarkupTemplate.QuestionID) && _currentRowText.Contains(MarkupTemplate.Title))
            {
                Error = "当前行已包含题号和题干标签，请勿重复添加！";
                return false;
            }
            // 获取并检查当前行是否包含间隔符
            int splitIndex = _currentRowText.IndexOf(checkType.SplitMarkup);

            // Refuses a missing separator and one that sits more than KeysFinder.SearchChars
            // characters into the trimmed line. For example, with separator "." the line "12.Stem"
            // gives splitIndex 2 and number text "12".
            if (splitIndex.Equals(-1) || splitIndex > KeysFinder.SearchChars)
            {
                Error = String.Format("可能的错误如下：\r\n1.未发现题号；\r\n2.题号与题干间间隔符错误，应为\"{0}\"！",checkType.SplitMarkup);
                return false;
            }
            // 获取题号
            string title = _currentRowText.Substring(0, splitIndex);
            if (string.IsNullOrEmpty(title))
            {
                Error = "题号为空！";
                return false;
            }
            // 检查题号为整数
            int number = 0;
            // A prefix such as "A" fails here. int.TryParse also accepts a leading sign, so "-3"
            // passes.
            if (!int.TryParse(title, out number))
            {
                Error = "题号应为整数（1/2/3...）！";
                return false;
            }
            // 添加题号和题干标记，加粗
            addTitle(splitIndex);
            // For "12.Stem" with separator ".", addTitle produces QuestionID + "[12]." + Title +
            // ParagraphStart + "Stem", with every inserted piece green and bold. The caret then
            // moves to the end of the line.
            moveCursorToEnd();
            return true;
        }

        /// <summary>
        /// 添加【题号】；【题干】标记
        /// </summary>
        /// <param name="splitIndex"></param>
        private void addTitle(int splitIndex)
        {
            //清除选中内容前的所有空格，直到光标所在行为空，为了防止影响匹配。
            clearStartBlank();
            // Insertions run from right to left, at splitIndex + 1, then splitIndex, then 0. That
            // way earlier inserts do not shift the offsets of later ones. splitIndex comes from
            // the trimmed text, so the leading blanks must be cleared first for the offsets to
            // line up.
            addText(new WordText() { Color = WdColor.wdColorGreen, Bold = 1, Text = string.Format("{0}{1}", MarkupTemplate.Title, MarkupTemplate.ParagraphStart) }, splitIndex + 1);

            // 插入题号】
            addText(new WordText() { Color = WdColor.wdColorGreen, Bold = 1, Text = "]" }, splitIndex);

            // 插入题号【
            addText(new WordText() { Color = WdColor.wdColorGreen, Bold =1, Text = string.Format("{0}[", MarkupTemplate.QuestionID) }, 0);

        }

        /// <summary>
        /// 插入重要性
        /// </summary>
        /// <returns></returns>
        public bool InsertImportant(string content="")
        {
           // The callback runs inside addNormalMarkup after any lone old tag has been removed and
           // before the new tags go in, so the content ends up after the content title. With the
           // default empty string, addContent still returns true and the tags are added.
           return addNormalMarkup("重要性",MarkupTemplate.Important, MarkupTemplate.ImportantTitle,delegate {
               return addContent(content);
           });
        }

        /// <summary>
        /// 添加内容
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private bool addContent(string content)
        {
            // Null makes this return false, which tells addNormalMarkup to skip its tags. Any
            // other string, including an empty one, is inserted in black, not bold, at the caret.
            if (content != null)
            {
                addText(new WordText() { Color = WdColor.wdColorBlack, Bold = 0, Text = content }, 0);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 插入章节目录标记
        /// </summary>
        public bool InsertSectionDirectory()
        {
            // No callback is passed, so only the two tags are inserted and the rest of the line
            // stays as written.
            return addNormalMarkup("章节目录", MarkupTemplate.SectionDirectory, MarkupTemplate.SectionDirectoryTitle);
        }

        /// <summary>
        /// 插入知识点标记
        /// </summary>
        public bool InsertKnowLedgePoint()
        {
            return addNormalMarkup("知识点", MarkupTemplate.KnowLedgePoint, MarkupTemplate.KnowLedgePointTitle);
        }

        /// <summary>
        /// 插入难易度
        /// </summary>
        /// <returns></returns>
        public bool InsertDifficulty(string content="")
        {
            return addNormalMarkup("难易度",MarkupTemplate.Difficulty, MarkupTemplate.DifficultyTitle,delegate {
                return addContent(content);
            });
        }

        /// <summary>
        /// 插入答案解析
        /// </summary>
        /// <returns></returns>
        public bool InsertAnswerDiscribe()
        {
            return addNormalMarkup("答案解析",MarkupTemplate.AnswerDiscribe, MarkupTemplate.AnswerDiscribeTitle);
        }

        /// <summary>
        /// 插入答案
        /// </summary>
        /// <returns></returns>
        public bool InsertAnswer()
        {
            return addNormalMarkup("答案",MarkupTemplate.Answer, MarkupTemplate.AnswerContentTitle);
        }
        /// <summary>
        /// 插入题型标记
        /// </summary>
        public bool InsertQuestionType(string type)
        {
            // The bold blue type tag goes in at the caret with a trailing newline, so it sits
            // above the existing text. MoveDown then steps the caret one line down; the method
            // always returns true.
            string typeTemplate = "【{0}】\n";
            addText(new WordText(){ Bold=1,Color=WdColor.wdColorBlue, Text = String.Format(typeTemplate,type)},0);
            Selection s=WordApplication.Selection;
            s.MoveDown(WdUnits.wdLine, 1);
            return true;
        }
        /// <summary>
        /// 添加一般标记
        /// </summary>
        /// <param name="type"></param>
        /// <param name="redTitle"></param>
        /// <param name="contentTitle"></param>
        /// <param name="addContent"></param>
        /// <returns></returns>
        private bool addNormalMarkup(string type,string redTitle, string contentTitle, DLAddContent addContent=null)
        {
            // 如果选中内容存在，则进行替换
            _currentRowText = getCurrentRowText();
            // Duplicates are refused only when both the red title and the content title are on the
            // line. A lone content title is removed and re-added with its red title, and a lone
            // red title is removed and re-added with its content title.
            bool existRedTitle = _currentRowText.Contains(redTitle);
            bool existContentTitle = _currentRowText.Contains(contentTitle);
            if (existRedTitle)
            {
                // 红色标记存在
                if (existContentTitle)
                {
                    // 内容标记也存在,添加失败
                    Error = string.Format("当前行已包含{0}标签，请勿重复添加！",type);
                    return false;
                }
                // 红色标记存在，内容标记不存在
                deleteMarkup(redTitle);
            }
            // This is reached both when the red title was absent and when it was just deleted
            // above. Removing the lone tag here lets the pair be re-added together in the fixed
            // order below.
            if (existContentTitle)
            {
                // 红色标记不存在，内容标记存在
                deleteMarkup(contentTitle);
            }
            // ok stays true when no callback is given, so InsertAnswer, InsertAnswerDiscribe,
            // InsertSectionDirectory and InsertKnowLedgePoint always reach the inserts.
            bool ok = true;
            if (addContent != null)
            {
                // 添加内容
                ok = addContent();
            }
            // Null content ends the call here with success and no tags. Any deletions made above
            // still stand.
            if (!ok)
            {
                // 不添加标记
                return true;
            }
            //清除选中内容前的所有空格
            clearStartBlank();
            // 添加内容标记
            addText(new WordText() { Color = WdColor.wdColorBlack, Bold = 0, Text = contentTitle }, 0);
           // 添加标记
            addText(new WordText() { Color = WdColor.wdColorGreen, Bold = 1, Text = string.Format("{0}{1}", redTitle,MarkupTemplate.ParagraphStart) }, 0);
            // 移动光标至行尾
            moveCursorToEnd();
            // Both tags were inserted at offset 0, so the last insert comes first. The line now
            // reads redTitle + ParagraphStart, then contentTitle, then any content, then the
            // original text.
            return true;
        }

        /// <summary>
        /// 删除包含指定标记的内容
        /// </summary>
        /// <param name="markup"></param>
        private void deleteMarkup(string markup)
        {
            Selection selection = WordApplication.Selection;
            selection.HomeKey(WdUnits.wdLine);
            // The search covers only the current line: the range spans from line start through one
            // line unit.
            selection.MoveEnd(WdUnits.wdLine, 1);
            Range range = selection.Range;
            Microsoft.Office.Interop.Word.Find find = range.Find;
            find.Text = markup;
            object missing = Missing.Value;
            object findText = find.Text;
            // On a match, Find redefines range to the matched text. Delete therefore removes just
            // that tag, and only its first occurrence on the line.
            if (find.Execute(ref findText, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing))
            {
                range.Delete(ref missing, ref missing);
            }
        }

        /// <summary>
        /// 文本插入到Word
        /// </summary>
        /// <param name="wordText">WordText对象</param>
        /// <param name="index">使该字符置于已选择的字符的结尾，整数，负数则为该字符置于已选择的字符的开头</param>
        private void addText(WordText wordText, int index)
        {
            try
            {
                Selection selection = WordApplication.Selection;
                // Callers leave the caret at line start, so extending the end by index characters
                // and collapsing there puts the insertion point index characters into the line. An
                // index of 0 inserts at the caret itself.
                selection.MoveEnd(WdUnits.wdCharacter, index);
                Range range = selection.Range;
                range.Collapse(WdCollapseDirection.wdCollapseEnd);
                range.Select();
                // InsertBefore grows the range to cover the new text. The color and bold set below
                // therefore apply only to the inserted run, not to the text around it.
                range.InsertBefore(wordText.Text);
                range.Font.Color = wordText.Color;
                range.Font.Bold = wordText.Bold;
                // Returns to line start so the next addText in a sequence counts from the same
                // origin.
                selection.HomeKey();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 移动光标至行尾
        /// </summary>
        private void moveCursorToEnd()
        {
            Selection selection = WordApplication.Selection;
            // Extends through one line unit and collapses at its end, leaving an empty selection
            // where the user can keep typing.
            selection.MoveEnd(WdUnits.wdLine,1);
            Range range =selection.Range;
            range.Collapse(WdCollapseDirection.wdCollapseEnd);
            range.Select();
        }
        /// <summary>
        /// 插入试题标签
        /// </summary>
        /// <returns></returns>
        public bool InsertQuestionRegion()
        {
            return insertRegion(MarkupTemplate.QuestionRegion,"试题");
        }
        /// <summary>
        /// 添加区域标记
        /// </summary>
        /// <param name="markup"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private bool insertRegion(string markup,string type)
        {
            // The markup plus a newline goes in first. The green label is then inserted in front
            // of it at offset 0, so the result is the label, the sea-green markup and a line
            // break. MoveDown then steps the caret down one line.
            string redTemplate = "{0}\n";
            addText(new WordText(){Bold=1,Color=WdColor.wdColorSeaGreen,Text=string.Format(redTemplate, markup)},0);
            addText(new WordText() { Bold =1, Color = WdColor.wdColorGreen, Text = string.Format("{0}区域唯一标签：",type) }, 0);
            Selection s = WordApplication.Selection;
            s.MoveDown(WdUnits.wdLine, 1);
            return true;
        }
        /// <summary>
        /// 插入答案标签
        /// </summary>
        /// <returns></returns>
        public bool InsertAnswerRegion()
        {
            return insertRegion(MarkupTemplate.AnswerRegion, "答案");
        }
       

        public delegate string DLGetResult();
        /// <summary>
        /// This is the signature of the callbacks passed to addNormalMarkup. Returning false there
        /// skips inserting the tags.
        /// </summary>
        private delegate bool DLAddContent();
    }
}
