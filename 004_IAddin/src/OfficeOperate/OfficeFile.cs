using System.Windows.Forms;
using Microsoft.Win32;
using NORNELOR.Utils;
using Microsoft.Office.Interop;
using NORNELOR.Utils.Common;

namespace IAddin.OfficeOperate
{
    /// <summary>
    /// Inserts documents and executables as the OLE control named by filecslid, passing the path as
    /// its "src" property. Width and height are 0, so the control keeps its default size.
    /// </summary>
    internal class OfficeFile : AbstractFile
    {
        private const string filecslid = "0002CE02-0000-0000-C000-000000000046";

        /// <summary>
        /// 插入word文档
        /// </summary>
        /// <param name="fileName"></param>
        private void insertFileWord(string fileName)
        {
            OfficeEdit.addObject(OfficeCache.WordApplication, filecslid, "src", fileName, "", 0, 0);
        }

        /// <summary>
        /// 插入ppt文档
        /// </summary>
        /// <param name="fileName"></param>
        private void insertFilePPT(string fileName)
        {
            OfficeEdit.addObject(OfficeCache.PPTApplication, filecslid, "src", fileName, "", 0, 0);
        }



        public OfficeFile()
        {
            // "exe" is listed twice. The lookup returns on the first match, so the repeat changes
            // nothing.
            AllExtendNames = "doc|docx|ppt|pptx|exe|xlsx|xls|exe";
            GetApplyExtends();
        }

        /// <summary>
        /// property is not used. The method returns true even when neither Word nor PowerPoint is
        /// open.
        /// </summary>
        public override bool Insert(string fileName, MediaProperty property)
        {
            APPType app = getAppDiscribe();
            if (app == APPType.word)
            {
                insertFileWord(fileName);

            }
            if (app == APPType.ppt)
            {
                insertFilePPT(fileName);
            }
            return true;
        }


    }
}
