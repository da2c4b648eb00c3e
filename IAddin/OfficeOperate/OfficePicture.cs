/*
 * Inserts image files into whichever host getAppDiscribe reports. Insert returns true whenever no
 * exception escapes.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using NORNELOR.Utils;
using Microsoft.Office.Interop;
using NORNELOR.Utils.Common;

namespace IAddin.OfficeOperate
{
    /// <summary>
    /// Word gets a picture sized from the image. PowerPoint gets a media object at native or
    /// given size.
    /// </summary>
    public class OfficePicture : AbstractFile
    {
        public override bool Insert(string fileName, MediaProperty property)
        {
            APPType app = getAppDiscribe();
            if (app == APPType.word)
            {
                insertPictureWord(fileName, property);                

            }
            if (app == APPType.ppt)
            {                
                insertPicturePpt(fileName, property);
            }
            return true;
        }


        //在word中插入图片
        private void insertPictureWord(string imgPath,MediaProperty property)
        {
            string width = "", height = "";
            try
            {
                // PhysicalDimension is in pixels for bitmaps and in hundredths of a millimetre for
                // metafiles. The 0.75 factor turns an 800 by 600 bitmap into a 600 by 450 shape.
                System.Drawing.Image image = System.Drawing.Image.FromFile(imgPath);
                // The size travels as a string in the current culture, and float.Parse reads it
                // back in that same culture.
                width = (image.PhysicalDimension.Width * 0.75).ToString();
                height = (image.PhysicalDimension.Height * 0.75).ToString();
                // Disposing releases the file, which Image.FromFile keeps open while the image is
                // alive.
                image.Dispose();
            }
            catch (Exception ex) { throw; }

            // An image that cannot be read stops the insert above, so its error reaches the
            // caller instead of a zero-sized shape.
            System.Object oRange = OfficeCache.WordApplication.Selection.Range;
            System.Object oLinkToFile = false;
            System.Object oSaveWithDocument = true;

            // The picture is not linked to the file and is saved with the document.
            var shape = OfficeCache.WordApplication.Selection.InlineShapes.AddPicture(imgPath, ref oLinkToFile, ref oSaveWithDocument, ref oRange);
            shape.Width = float.Parse(width);
            shape.Height = float.Parse(height);

        }

        //在ppt中插入图片
        private void insertPicturePpt(string imgPath,MediaProperty property)
        {
            try
            {
                // A null property inserts nothing in PowerPoint. Both branches use the slide shown
                // in the first window's view rather than the selection's SlideRange, and place the
                // picture at 0, 0.
                if (property != null)
                {
                    if (property.Width.Equals(0) || property.Height.Equals(0))
                    { 
                        // Without width and height, AddMediaObject2 keeps the picture at its own
                        // size; the picture is embedded, not linked.
                        OfficeCache.PPTApplication.ActivePresentation.Windows[1].View.Slide.
                            Shapes.
                            AddMediaObject2(imgPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, 0, 0);
                    }
                    else
                    {
                        if (!property.Width.Equals(0) && !property.Height.Equals(0))
                        {
                            OfficeCache.PPTApplication.ActivePresentation.Windows[1].View.Slide.
                          Shapes.
                          AddMediaObject2(imgPath, Microsoft.Office.Core.MsoTriState.msoFalse,
                          Microsoft.Office.Core.MsoTriState.msoTrue, 0, 0, property.Width, property.Height);
                            
                        }
                    }
                }
                
               
            }
            catch (Exception ex) { throw; }

        }

        public OfficePicture()
        {
            // "wmz" is also in OfficeVideo's list, but OfficeEditor asks this handler first.
            AllExtendNames = "emf|wmf|jpg|jpeg|jfif|jpe|png|bmp|dib|rle|bmz|gif|gfa|emz|wmz|pcz|tif|tiff|cdr|cgm|eps|pct|pict|wpg";
            GetApplyExtends();
        }


    }

}
