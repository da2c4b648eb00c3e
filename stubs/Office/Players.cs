// Part of the Office host stand-in: the ActiveX players the add-in inserts, as plain objects holding the
// properties the add-in sets on them.
using System;

namespace OfficeStandIn
{
    public static class Players
    {
        public static object Create(string progID)
        {
            switch (progID)
            {
                case "WMPlayer.OCX.7":
                    return new MediaPlayer();
                case "ShockwaveFlash.ShockwaveFlash.1":
                    return new FlashPlayer();
            }
            throw new System.Runtime.InteropServices.COMException("未注册的控件：" + progID);
        }
    }

    public class MediaPlayer
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public string URL { get; set; }
    }

    public class FlashPlayer
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public string Movie { get; set; }
        public bool EmbedMovie { get; set; }
        public string WMode { get; set; }
        public string Scale { get; set; }
        public int ScaleMode { get; set; }
    }
}
