/*
 * Plain holder that pairs a RegionInQuestion kind with its red markup, content title and content
 * template text. QuestionAbstractCreater builds one per kind from its question template and the
 * MarkupTemplate, and looks them up by Type when writing each extra line.
 */
using System;

namespace NORNELOR.WordImport.DocCreater
{
    public class OtherRegionInQuestion
    {
        // 标记类型
        private RegionInQuestion _type;
        // 红色标记
        private string _redMarkup;
        // 内容标记
        private string _contentTitle;
        // 内容模板
        private string _contentTemplate;
        // 标记类型
        public RegionInQuestion Type
        {
            get { return _type; }
            set { _type = value; }
        }
        // 红色标记
        public string RedMarkup
        {
            get { return _redMarkup; }
            set { _redMarkup = value; }
        }
        // 内容标记
        public string ContentTitle
        {
            get { return _contentTitle; }
            set { _contentTitle = value; }
        }
        // 内容模板
        public string ContentTemplate
        {
            get { return _contentTemplate; }
            set { _contentTemplate = value; }
        }
    }
}
