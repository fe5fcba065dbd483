/*
 * Turns a boxed int into its string for binding, and parses the string back with Convert.ToInt32,
 * which returns 0 for a null string and throws on non-numeric text.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace WpfWordsLearner.Converters
{
    public class StringToInt32Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((int)value).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToInt32((string)value);
        }
    }
}
