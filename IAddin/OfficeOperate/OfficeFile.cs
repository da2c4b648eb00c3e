using System.Windows.Forms;
using Microsoft.Win32;
using NORNELOR.Utils;
using Microsoft.Office.Interop;
using NORNELOR.Utils.Common;

namespace IAddin.OfficeOperate
{
    /// <summary>
    /// Merges Word documents into the text in Word, and embeds files in PowerPoint. Other files go into
    /// Word as the OLE control named by filecslid, with the path as its "src" property.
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
            // A Word document is merged into the text at the selection.
            if (FileType == "doc" || FileType == "docx")
            {
                object missing = System.Type.Missing;
                OfficeCache.WordApplication.Selection.InsertFile(fileName, ref missing, ref missing, ref missing, ref missing);
                return;
            }
            OfficeEdit.addObject(OfficeCache.WordApplication, filecslid, "src", fileName, "", 0, 0);
        }

        /// <summary>
        /// 插入ppt文档
        /// </summary>
        /// <param name="fileName"></param>
        private void insertFilePPT(string fileName)
        {
            // The file itself is embedded as an OLE object on the selected slide.
            OfficeCache.PPTApplication.ActivePresentation.Windows[1].Selection.SlideRange.Shapes.AddOLEObject(0, 0, -1, -1, "", fileName, Microsoft.Office.Core.MsoTriState.msoFalse, "", 0, "", Microsoft.Office.Core.MsoTriState.msoFalse);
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
