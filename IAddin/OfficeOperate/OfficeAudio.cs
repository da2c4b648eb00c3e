/*
 * Inserts audio files through the player control whose CLSID equals OfficeEdit.clsid_Media, after
 * checking that a ProgID is registered for it. Word gets the control through insertToWord, and
 * setOtherProperty then sets the file as its URL. PowerPoint embeds the file through insertToPpt.
 */
using System;
using System.Windows.Forms;
using NORNELOR.Utils;
using NORNELOR.Utils.Common;

namespace IAddin.OfficeOperate
{
    class OfficeAudio : AbstractFile
    {
        private const string videoclsid = "6BF52A52-394A-11D3-B153-00C04F79FAA6";

        public OfficeAudio()
        {
            AllExtendNames = "asf|wmd|mp2|wma|wav|wax|cda|mp3|mid|midi";
            GetApplyExtends();
        }

        public override bool Insert(string fileName, MediaProperty property)
        {
            String m_strProgID;
            Guid guid = new Guid(OfficeAudio.videoclsid);
            Type.GetTypeFromCLSID(guid, true);
            ProgIDFromCLSID(ref guid, out m_strProgID);

            APPType app = getAppDiscribe();
            if (String.IsNullOrEmpty(m_strProgID))
            {
                Error = string.Format("{0}中未安装此插件，不支持该文件的插入，插件ID为：{1}", app.ToString(), OfficeAudio.videoclsid);
                return false;
            }
            // The caller's size is discarded, so every audio insert is 200 by 40. Because both
            // values are nonzero, insertToPpt uses them as well.
            property = new MediaProperty { Width = 200, Height = 40 }; 
            if (app == APPType.word)
            {
                insertToWord(m_strProgID, fileName,property);
            }
            if (app == APPType.ppt)
            {
                insertToPpt(fileName, property);
            }
            return true;
        }

        /// <summary>
        /// 设置插入word视频元素的视频文件地址
        /// </summary>
        /// <param name="ole"></param>
        protected override void setOtherProperty(object ole, string filename)
        {
            Type type = ole.GetType();
            object[] param = new object[] { filename };
            type.InvokeMember("URL", System.Reflection.BindingFlags.SetProperty,
                   null, ole, param);
        }
    }
}
