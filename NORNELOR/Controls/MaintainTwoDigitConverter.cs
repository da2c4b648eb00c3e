/*
 * Shows an integer zero-padded to at least two digits, so 5 becomes "05" while 123 stays "123",
 * and reads edited text back as an int.
 */
using System;
using System.Windows.Data;

namespace NORNELOR.Controls
{
    public class MaintainTwoDigitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int val = System.Convert.ToInt32(value);
            return string.Format("{0:00}", val);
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
