using System;
using System.Collections.Generic;
using System.Linq;
using Novacode;
using System.Xml.Linq;

using NORNELOR.WordImport.Config;

namespace NORNELOR.WordImport.DocParse.Rules
{
    /// <summary>
    /// 系统内置模块（按Word导入教考平台中的使用规范编辑的格式化处理）
    /// </summary>
    public class FormatRule_Standard:IFormattingRule
    {
        /// <summary>
        /// Characters accepted as the separator after a leading question number; each is swapped
        /// for the title's first split mark. AnswerComplexRegion skips one after a "(n)" number.
        /// </summary>
        internal static List<char> _checkChar = new char[] { '、', '．', '.', '>', ',' }.ToList();

        /// <summary>
        /// 试题文件的格式化处理
        /// </summary>
        /// <param name="docx">docx文档</param>
        /// <returns>返回Docx文件对象</returns>
        public DocX FormattingDocx(DocX docx,TitleType title)
        {
            return ReplacePunctuation(docx,title);
            
        }

        /// <summary>
        /// 替换特征符号以保证解析过程不出现异常
        /// </summary>
        /// <param name="docx"></param>
        /// <returns></returns>
        private DocX ReplacePunctuation(DocX docx,TitleType title)
        {

            // ischeck is reset per paragraph and set by the first rule that matches, so each
            // paragraph is changed at most once.
            bool ischeck ;
            foreach (var p in docx.Paragraphs)
            {
                ischeck = false;
                // The "(n)" sub-question form is tried before the plain "n、" forms so its closing
                // bracket is handled first.
                replaceSubQuestion(ref ischeck,p, title.SplitMarkup[0]);
                foreach (char ch in _checkChar)
                {
                    
                    replace(ref ischeck,p, ch, title.SplitMarkup[0]);
                }

            }
            return docx;
        }
        
        /// <summary>
        /// 处理格式为1、1，2,3,这种格式，替换为1.123
        /// </summary>
        /// <param name="source">段落</param>
        /// <param name="check">检查字符</param>
        /// <param name="replace">替换字符</param>
        private  void replace(ref bool ischeck,Paragraph source, char check, char replace)
        {
            if (ischeck)
            {return;}
            string text = source.Text;
            int begin = text.IndexOf(check);
            // The separator must lie at index 1 to 4, so "12、" counts but a separator deep in the
            // sentence does not.
            if (begin > 0 && begin<5)
            {
                string head = text.Substring(0, begin).Trim();
                int number = 0;
                if (int.TryParse(head, out number))
                {
                   
                    // Only the first matching child of the first matching run element is edited,
                    // and only the first copy of the separator inside that text node.
                    foreach (XElement e in source.Xml.Elements())
                    {
                        if (e.Value.Contains(check))
                        {
                            foreach (XElement e1 in e.Elements())
                            {
                                if (e1.Value.Contains(check))
                                {
                                    int at = e1.Value.IndexOf(check);
                                    e1.Value = e1.Value.Remove(at, 1).Insert(at, replace.ToString());
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    // Set only when the head is a number, so a separator inside the text, such as
                    // the comma in "1.甲、乙", does not stop the real one from being tried.
                    ischeck = true;
                }
            }
        }

        private void replaceSubQuestion(ref bool ischeck, Paragraph source, char replace)
        {
            if (ischeck)
            {return;}
            string text = source.Text;
            // Full-width brackets are searched first; an ASCII bracket is taken where the
            // full-width one is absent or comes later, so "(1)求f（x）" uses the leading pair.
            string strSplitEnd = "）";
            int begin = text.IndexOf("（");
            int end = text.IndexOf(strSplitEnd);
            if (begin == -1 || text.IndexOf("(") > -1 && text.IndexOf("(") < begin)
            {
                begin = text.IndexOf("(");
            }
            if (end == -1 || text.IndexOf(")") > -1 && text.IndexOf(")") < end)
            {
                end = text.IndexOf(")");
                strSplitEnd = ")";
            }
            // The closing bracket must come within the first five characters, e.g. "（3）".
            if (begin > -1 && end > -1 && end > begin && end < 5)
            {
                string head = text.Substring(begin + 1, end - begin - 1);
                int number = 0;
                if (int.TryParse(head, out number) && text.Length > end+1)
                {
                    //如果是分隔符号替换掉
                    char temp = text.Substring(end+1, 1)[0];
                    int index=_checkChar.IndexOf(temp);
                    // A known separator after the bracket is replaced by the split mark; otherwise
                    // the mark is added after the closing bracket, e.g. "(2)" becomes "(2)" plus
                    // the mark.
                    string oldStr = index > -1 ? _checkChar[index].ToString() : strSplitEnd;
                    foreach (XElement e in source.Xml.Elements())
                    {
                        if (e.Value.Contains(oldStr))
                        {
                            foreach (XElement e1 in e.Elements())
                            {
                                if (e1.Value.Contains(oldStr))
                                {
                                    int at = e1.Value.IndexOf(oldStr);
                                    e1.Value = e1.Value.Remove(at, oldStr.Length).Insert(at, index>-1 ? replace.ToString() : oldStr + replace);
                                    ischeck = true;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }
    }
}
