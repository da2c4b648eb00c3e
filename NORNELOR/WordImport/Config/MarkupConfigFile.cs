/*
 * Saves part of the marker settings in ExamMarkupConfig.xml under AppPath.TempRootPath and
 * restores them later. LoadTo must run first, because it sets Template, SearchKey and the file
 * path. It writes a new file from the current values when the file is missing or fails isValid.
 * Otherwise it reads the stored title mode, option type and two answer headings back into
 * SearchKey and Template. Update relies on the path that LoadTo set.
 */
using System;
using System.Xml.Linq;
using System.IO;
using NORNELOR.Utils;

namespace NORNELOR.WordImport.Config
{
    public class MarkupConfigFile
    {
        private string _fileName = "ExamMarkupConfig.xml";
        private string _fullpath = "";
        /// <summary>
        /// 试卷格式
        /// </summary>
        public MarkupTemplate Template {
            get;
            set;
        }
        /// <summary>
        /// Element names by index: 0 is the root, 1 the title mode ID, 2 the option type, 3 the
        /// answer content heading, 4 the answer discribe heading.
        /// </summary>
        private static string[] Nodes = { "markup","title","option","answer","answerdiscribeanswer" };
        private SearchKey _searchKey;
        public SearchKey SearchKey
        {
            get { return _searchKey; }
            set { _searchKey = value; }
        }

        /// <summary>
        /// A parse error, a missing root or a missing child makes a call on null throw, and the
        /// catch turns that into false.
        /// </summary>
        private bool isValid()
        {
            try
            {
                XDocument doc = XDocument.Load(_fullpath);
                XElement root = doc.Element(Nodes[0]);
                if(root.Equals(null))
                {
                    return false;
                }
                // Indexes 1 to 4 cover every child element that initCache later reads.
                for (var i = 0; i < 4;i++ )
                {
                    if(root.Element(Nodes[i+1]).Equals(null))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void LoadTo(SearchKey searchKey)
        {
            // Template refers to the same object as searchKey.Markup, so the headings that
            // initCache restores land on that object.
            Template = searchKey.Markup;
            this.SearchKey = searchKey;
            _fullpath = Path.Combine(AppPath.TempRootPath, _fileName);
            if (!File.Exists(_fullpath))
            {
                generate();
                return;
            }
            if (!isValid())
            {
                // An invalid file is replaced with one built from the current settings, so its
                // stored values are lost.
                File.Delete(_fullpath);
                generate();
                return;
            }
            initCache();
        }

        private void generate()
        {
            XDeclaration decl = new XDeclaration("1.0", "utf-8", "yes");
            XDocument doc = new XDocument(
                    decl,
                    new XComment("Created:" + DateTime.Now.ToString()),
                    new XElement(Nodes[0],
                        new XElement(Nodes[1],this.SearchKey.TitleTypeConfig.CurrentTitleMode.ID),
                        new XElement(Nodes[2],this.SearchKey.SelectOptionConfig.Current.Type+""),
                        new XElement(Nodes[3],Template.AnswerContentTitle),
                        new XElement(Nodes[4],Template.AnswerDiscribeTitle)
                    )
                );
            doc.Save(_fullpath);
        }

        private void initCache()
        {
            XDocument doc = XDocument.Load(_fullpath);
            XElement root = doc.Element(Nodes[0]);
            // TitleTypeConfig.Get falls back to the first title type when the stored ID matches
            // none.
            this.SearchKey.TitleTypeConfig.CurrentTitleMode = this.SearchKey.TitleTypeConfig.Get(root.Element(Nodes[1]).Value);
            this.SearchKey.SelectOptionConfig.Current = this.SearchKey.SelectOptionConfig.Get(root.Element(Nodes[2]).Value);
            Template.AnswerContentTitle = root.Element(Nodes[3]).Value;
            Template.AnswerDiscribeTitle = root.Element(Nodes[4]).Value;
        }

        public void Update(MarkupTemplate template,SearchKey searchKey)
        {
            Template = template;
            this.SearchKey = searchKey;
            // File.Delete does not throw when the file is absent, so Update also creates the file
            // when it is missing.
            File.Delete(_fullpath);
            generate();
        }
    }
}
