/*
 * A binding converter that reports whether a value, read as text, is a positive integer;
 * converting back is not supported and gives null.
 */
using System;
using System.Windows.Data;

namespace NORNELOR.Controls
{
    public class CountToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                int val = 0;
                // Text that does not parse as an int, such as "2.5" or "abc", leaves val at 0, so
                // the result is false.
                int.TryParse(value.ToString(), out val);
                return val > 0;
            }
            else
            {
                return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
