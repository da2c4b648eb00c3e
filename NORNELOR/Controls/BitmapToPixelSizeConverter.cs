/*
 * Turns a bound BitmapImage into its pixel width or height for WPF bindings, so ImageButton can
 * size its template image to the bitmap's own pixels.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace NORNELOR.Controls
{
    public class BitmapToPixelSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            BitmapImage image = (BitmapImage)value;
            if (image == null)
            {
                return 0;
            }

            // A parameter of 0 picks PixelWidth, and 1 or any other integer picks PixelHeight; a
            // missing parameter converts to 0 and so picks the width.
            int widthOrHeight = System.Convert.ToInt32(parameter);
            if (widthOrHeight == 0)
            {
                return image.PixelWidth;
            }
            else
            {
                return image.PixelHeight;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
