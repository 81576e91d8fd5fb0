/*
 * Negates a bound boolean in both directions, so a two-way binding round-trips to the original
 * value.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WindowsDashboard.Assets.Converters
{
    public class InvertedBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing throws if the value is null or not a bool.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
