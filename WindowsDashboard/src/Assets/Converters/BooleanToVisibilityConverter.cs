/*
 * Maps a boolean binding value to Visibility: true gives Visible, and false gives Collapsed so the
 * element takes no layout space. Converting back returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WindowsDashboard.Assets.Converters
{
  public class BooleanToVisibilityConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return (bool)value ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return null;
    }
  }
}
