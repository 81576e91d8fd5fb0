/*
 * Shows an element only when a bound count is above zero. The value goes through
 * System.Convert.ToInt32, so a zero or negative count collapses the element. Converting back
 * returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WindowsDashboard.Assets.Converters
{
  public class CountToVisibilityConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return System.Convert.ToInt32(value) > 0 ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return null;
    }
  }
}
