/*
 * Turns a nesting level into an indent width for bindings. The level must be a boxed int, and it
 * is multiplied by the per-level width parsed from the converter parameter, e.g. level 3 with
 * parameter "19" gives 57. Only one-way conversion is supported.
 */
using System;
using System.Windows.Data;

namespace NORNELOR.Controls
{
    public class LevelToIndentConverter : IValueConverter
    {
        public object Convert(
            object o,
            Type type,
            object parameter,
            System.Globalization.CultureInfo culture
            )
        {
            double indentPerLevel = 0.0;
            // With no parameter, or text that does not parse, the width stays 0, so every level
            // maps to 0.
            if (parameter != null)
            {
                double.TryParse(parameter.ToString(),
                                out indentPerLevel);
            }
            return ((int)o) * indentPerLevel;
        }
        public object ConvertBack(
            object o,
            Type type,
            object parameter,
            System.Globalization.CultureInfo culture
            )
        {
            throw new System.NotSupportedException();
        }
    }
}
