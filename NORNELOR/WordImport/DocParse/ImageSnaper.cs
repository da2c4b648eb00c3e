/*
 * Extracts every image embedded in a DocX document into an "img" subfolder of a target folder.
 * Start settles the folder, using "tempimg" under AppPath.StartupPath when none is set.
 * createDocxImgDir then creates or empties the img subfolder, and saveAll writes each image under
 * its own file name. saveImage copies most images byte for byte. A WMF image with nonzero width
 * and height is instead redrawn by convertToJpg onto a white 24-bit bitmap and saved as JPEG.
 * KiBlur is a separate 3×3 mean blur over 24-bit pixel data.
 */
using Novacode;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using NORNELOR.Utils;

namespace NORNELOR.WordImport.DocParse
{
    public class ImageSnaper
    {
        /// <summary>
        /// Document whose Images list is exported; set once by the constructor.
        /// </summary>
        private DocX _docx;
        public ImageSnaper(DocX docx)
        {
            this._docx = docx;
        }

        
        /// <summary>
        /// Root folder for output. If it is null or empty when Start runs, it is overwritten with
        /// the default and keeps that value for later calls.
        /// </summary>
        public string SaveToFolderPath { get; set; }
        /// <summary>
        /// createDocxImgDir must run before saveAll, because saveAll writes straight into the
        /// returned path and creates no directories itself.
        /// </summary>
        public  void Start()
        {
            if (string.IsNullOrEmpty(SaveToFolderPath))
            {
                SaveToFolderPath = Path.Combine(AppPath.StartupPath, "tempimg");
            }
           
                string imgPath = createDocxImgDir(SaveToFolderPath);
                saveAll(imgPath);
            
        }
        /// <summary>
        /// Returns dir\img. An existing folder has its top-level files deleted, except those whose
        /// extension contains "doc" (such as ".doc" or ".docx"), so images from an earlier run do
        /// not remain; subfolders are left alone.
        /// </summary>
        private string createDocxImgDir(string dir)
        {
         
            string imgPath = Path.Combine(dir, "img");
            if (!Directory.Exists(imgPath))
            {
                Directory.CreateDirectory(imgPath);
            }
            else
            {
                DirectoryInfo info = new DirectoryInfo(imgPath);
                foreach (FileInfo file in info.GetFiles())
                {
                    // string.Contains is an ordinal, case-sensitive match, so a ".DOC" file is
                    // deleted while ".doc" and ".docx" files are kept.
                    if (!file.Extension.Contains("doc"))
                    {
                        file.Delete();
                    }
                }
            }
            return imgPath;
        }
        private void saveAll(string docxFolder)
        {
            IList<Novacode.Image> imgs = _docx.Images;
            foreach (var img in imgs)
            { 
 
            // Two images with the same FileName map to the same path, and the later one replaces
            // the earlier file.
            saveImage(img,Path.Combine(docxFolder, img.FileName));
            }  
        }
       

        private   void saveImage(Novacode.Image pic,string fileName)
        {
            // The extension is the text after the last '.'. For "img\image3.wmf", begin is 9 and
            // the Substring yields "wmf". The comparison is case-sensitive, so "WMF" takes the
            // byte-copy path.
            int begin = fileName.LastIndexOf(@".");
            var extension = fileName.Substring(begin+1, fileName.Length - begin-1);
            // A WMF with zero width or height is copied raw instead, since convertToJpg sizes its
            // Bitmap from these values.
            if(extension=="wmf"&&pic.Width!=0&&pic.Height!=0)
            {
                convertToJpg(pic, fileName);
                return;
            }
            // Bytes go straight to the writer's underlying file stream, bypassing its text
            // encoding. Opening the StreamWriter replaces any existing file at that path.
            using (Stream stream = pic.GetStream(FileMode.Open, FileAccess.Read))
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                int b = 0;
                // ReadByte returns -1 only at the end of the stream. The inner check keeps that
                // end marker from being written as byte 255.
                while (b != -1)
                {
                    b = stream.ReadByte();
                    if (b != -1)
                    {
                        writer.BaseStream.WriteByte((byte)b);
                    }
                }
            }
        }
        /// <summary>
        /// Draws the source picture scaled into a pic.Width × pic.Height rectangle. Clearing to
        /// white first fills areas the metafile leaves transparent, because JPEG has no alpha. Only
        /// the .jpg is written; for "img\image3.wmf" the output is "img\image3.jpg".
        /// </summary>
        private void convertToJpg(Novacode.Image img,string fileName)
        { 
            Bitmap bmp = new Bitmap(img.Width, img.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Stream sourceStream = img.GetStream(FileMode.Open, FileAccess.Read);
                System.Drawing.Image imgsource = System.Drawing.Image.FromStream(sourceStream);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.Clear(Color.White);
                g.DrawImage(imgsource, new System.Drawing.Rectangle(0, 0, img.Width, img.Height));
                imgsource.Dispose();
                sourceStream.Dispose();
                g.Dispose();
                 
            }
            string newfilename=fileName.Substring(0, fileName.LastIndexOf("."))+".jpg";
                bmp.Save(newfilename, System.Drawing.Imaging.ImageFormat.Jpeg);
                bmp.Dispose();
        
        }


         //均值模糊
        private unsafe Bitmap KiBlur(Bitmap b)
        {
            // Returns null for a null bitmap, and also when anything inside the try block throws.
            if (b == null)
                return null;
            int _i_w, _i_h;
            _i_w = b.Width;
            _i_h = b.Height;

            try
            {
                // The output is always 24bpp. Locking the source as Format24bppRgb has GDI+
                // present its pixels in that layout whatever the stored format.
                Bitmap bmp_new = new Bitmap(_i_w, _i_h, PixelFormat.Format24bppRgb);
                BitmapData srcData = b.LockBits(
                        new System.Drawing.Rectangle(0, 0, _i_w, _i_h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                BitmapData dstData = bmp_new.LockBits(
                    new System.Drawing.Rectangle(0, 0, _i_w, _i_h), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
                // Both pointers advance in step, 3 bytes per pixel in B,G,R order. That is why
                // blue is read at offset 0, green at +1 and red at +2.
                byte* scan0 = (byte*)srcData.Scan0.ToPointer();
                byte* dst = (byte*)dstData.Scan0.ToPointer();
                int stride = srcData.Stride;
                int x, y;
                int r, g, b0, r1, g1, b1, r2, g2, b2;
                float r3, g3, b3;
                for (y = 0; y < _i_h; y++)
                {
                    for (x = 0; x < _i_w; x++)
                    {
                        // Border pixels are copied unchanged, because their 3×3 neighbourhood
                        // would reach outside the image.
                        if (x == 0 || x == _i_w - 1 || y == 0 || y == _i_h - 1)
                        {
                            *dst = *scan0;
                            *(dst + 1) = *(scan0 + 1);
                            *(dst + 2) = *(scan0 + 2);
                        }
                        else
                        {
                            // Starts the neighbourhood sum with the row above: -stride moves up
                            // one row, and -3/+3 move one pixel left or right. The suffixes 1 and
                            // 2 hold the centre and right columns; all are added together below.
                            r = *(scan0 - stride - 3 + 2);
                            g = *(scan0 - stride - 3 + 1);
                            b0 = *(scan0 - stride - 3);
                            r1 = *(scan0 - stride + 2);
                            g1 = *(scan0 - stride + 1);
                            b1 = *(scan0 - stride);
                            r2 = *(scan0 - stride + 3 + 2);
                            g2 = *(scan0 - stride + 3 + 1);
                            b2 = *(scan0 - stride + 3);

                            r += *(scan0 - 3 + 2);
                            g += *(scan0 - 3 + 1);
                            b0 += *(scan0 - 3);
                            r1 += *(scan0 + 2);
                            g1 += *(scan0 + 1);
                            b1 += *scan0;
                            r2 += *(scan0 + 3 + 2);
                            g2 += *(scan0 + 3 + 1);
                            b2 += *(scan0 + 3);

                            r += *(scan0 + stride - 3 + 2);
                            g += *(scan0 + stride - 3 + 1);
                            b0 += *(scan0 + stride - 3);
                            r1 += *(scan0 + stride + 2);
                            g1 += *(scan0 + stride + 1);
                            b1 += *(scan0 + stride);
                            r2 += *(scan0 + stride + 3 + 2);
                            g2 += *(scan0 + stride + 3 + 1);
                            b2 += *(scan0 + stride + 3);

                            // Mean of the 9 samples, truncated by the byte cast: red values
                            // summing to 905 give 100.55, which is stored as 100.
                            r3 = (float)(r + r1 + r2) / 9;
                            g3 = (float)(g + g1 + g2) / 9;
                            b3 = (float)(b0 + b1 + b2) / 9;
                            *dst = (byte)b3;
                            *(dst + 1) = (byte)g3;
                            *(dst + 2) = (byte)r3;
                        }
                        scan0 = scan0 + 3;
                        dst = dst + 3;
                    }
                    // Skips the padding at the end of each row, since rows are padded to 4 bytes.
                    // For width 5, a row holds 15 bytes of pixels and the stride is 16, so 1 byte
                    // is skipped. Both bitmaps share width and format, so one stride serves for
                    // both.
                    scan0 = scan0 + srcData.Stride - _i_w * 3;
                    dst = dst + srcData.Stride - _i_w * 3;
                }
                b.UnlockBits(srcData);
                bmp_new.UnlockBits(dstData);
                return bmp_new;
            }
            catch
            {
                return null;
            }
        }

        
    }
}
