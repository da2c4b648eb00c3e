/*
 * Shows an integer zero-padded to at least four digits, so 7 becomes "0007" while 12345 stays
 * "12345", and reads edited text back as an int.
 */
using System;
using System.Windows.Data;

namespace NORNELOR.Controls
{
    public class MaintainFourDigitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int val = System.Convert.ToInt32(value);
            return string.Format("{0:0000}", val);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int val = 0;
            // Text that does not parse leaves val at 0.
            int.TryParse(value.ToString(), out val);
            return val;
        }
    }
}
