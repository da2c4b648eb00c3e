/*
 * Inserts swf files as the clsid_Flash control in either host through OfficeEdit.addObject, with
 * "Movie" as the source property and the given size. Insert returns true in every case, including
 * when addObject finds no plugin and only shows a message.
 */
using System;
using System.Windows.Forms;
using NORNELOR.Utils;
using NORNELOR.Utils.Common;

namespace IAddin.OfficeOperate
{
    class OfficeFlash : AbstractFile
    {
        //插入flash到word文档中
        private void InsertFlashToWord(string fileName, MediaProperty property)
        {
            // FileType must be set before this runs, since ToLower on null throws. OfficeEditor
            // sets it to "swf", so swftype is true.
            OfficeEdit.addObject(OfficeCache.WordApplication, OfficeEdit.clsid_Flash, "Movie", fileName, "", property.Width
                , property.Height, "swf" == this.FileType.ToLower(), FileType);
        }
        /// <summary>
        /// 插入flash到ppt文档中
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="property"></param>
        private void InsertFlashToPPT(string fileName, MediaProperty property)
        {
        OfficeEdit.addObject(OfficeCache.PPTApplication, OfficeEdit.clsid_Flash, "Movie", fileName, "", property.Width
                , property.Height, "swf" == this.FileType.ToLower(), FileType);
        }

        public OfficeFlash()
        {
            AllExtendNames = "swf";
            GetApplyExtends();
        }

        public override bool Insert(string fileName, MediaProperty property)
        {
            APPType app = getAppDiscribe();
            if (app == APPType.word)
            {
                InsertFlashToWord(fileName, property);
            }
            if (app == APPType.ppt)
            {
                InsertFlashToPPT(fileName, property);
            }
            return true;
        }
    }
}
