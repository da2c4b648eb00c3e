/*
 * Inserts video files in either host after confirming a ProgID for its CLSID, which is the same
 * string as OfficeEdit.clsid_Media. Word goes through insertToWord, with setOtherProperty setting
 * the player's URL once design mode is left. PowerPoint embeds the file through insertToPpt.
 */
using System;
using System.Windows.Forms;
using NORNELOR.Utils;
using NORNELOR.Utils.Common;


namespace IAddin.OfficeOperate
{
    class OfficeVideo : AbstractFile
    {
        private const string videoclsid = "6BF52A52-394A-11D3-B153-00C04F79FAA6";

        //插入到word文档中
        private void InsertVideoToWord(string fileName, MediaProperty property)
        {
            OfficeEdit.addMediaObject(OfficeCache.WordApplication, videoclsid, "url", fileName,
                                      "", false, "", 0, 0);
        }

        /// <summary>
        /// 视频到ppt
        /// </summary>
        /// <param name="path"></param>
        /// <param name="property"></param>
        private void InsertVideoToPPT(string path, MediaProperty property)
        {
            // insertToPpt clears leading controls from the selected slide, then embeds the file.
            insertToPpt(path, property);
            return;

           
        }

        public OfficeVideo()
        {
            AllExtendNames = "asx|wpl|wm|wmx|wmz|wmv|wvx|avi|mpeg|mpg|m1v|mpv2|mp2v|mpa|dvr-ms|rmi|aif|aifc|aiff|au|snd|mp4";
            GetApplyExtends();
        }

        public override bool Insert(string fileName, MediaProperty property)
        {
            String m_strProgID;
            Guid guid = new Guid(OfficeVideo.videoclsid);
            Type.GetTypeFromCLSID(guid, true);
            ProgIDFromCLSID(ref guid, out m_strProgID);

            APPType app = getAppDiscribe();
            // Refuses the file with an Error naming the host and the CLSID, and OfficeEditor
            // copies that text into its own Error.
            if (String.IsNullOrEmpty(m_strProgID))
            {
                Error = string.Format("{0}中未安装此插件，不支持该文件的插入，插件ID为：{1}", app.ToString(), OfficeVideo.videoclsid);
                return false;
            }
            if (app == APPType.word)
            {
                // insertToWord reads property without a null check; OfficeEditor supplies a
                // non-null one.
                insertToWord(m_strProgID, fileName, property);
            }
            if (app == APPType.ppt)
            {
                // A null property gets 720 by 540, the same as MediaProperty's defaults. A 0 in
                // either dimension still makes insertToPpt fill the slide.
                if (property == null)
                {
                    property = new MediaProperty
                    {
                        Width = 720,
                        Height = 540
                    };
                }
                InsertVideoToPPT(fileName,property);
            }
            return true;
        }

        /// <summary>
        /// 设置插入word视频元素的视频文件地址
        /// </summary>
        /// <param name="ole"></param>
        protected override void setOtherProperty(dynamic ole, string filename)
        {
            // Sets the path after insertToWord has left design mode.
            Type type = ole.GetType();
            //将media文件地址赋予ole对象
            setObjectPath(type, ole, filename);
        }

        /// <summary>
        /// 将文件地址赋予word
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ole"></param>
        /// <param name="filename"></param>
        private void setObjectPath(Type type, dynamic ole, string filename)
        {
            //将media文件地址赋予ole对象
            var o = new object[] { filename };
            // The player takes its source from URL, as in OfficeAudio.
            type.InvokeMember("URL", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance,
                  null, ole, o);
        }
    }
}
