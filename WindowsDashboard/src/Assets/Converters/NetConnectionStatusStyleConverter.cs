/*
 * Turns an integer network-connection status code into one of three service icon styles. Seven
 * codes get the stopped icon, four get the disabled icon and two get the running icon. Any other
 * number gets the blank icon. Converting back returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WindowsDashboard.Assets.Converters
{
  public class NetConnectionStatusStyleConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // The unboxing cast needs a boxed int. A null, or another numeric type such as a long,
      // throws here instead of reaching the default case.
      var status = (int)value;
      var styles = Application.Current;
      Style statusStyle;

      switch (status)
      {
        case 0:
        case 3:
        case 6:
        case 7:
        case 10:
        case 11:
        case 12:
          statusStyle = styles.FindResource("IconService_Stopped") as Style;
          break;
        case 1:
        case 4:
        case 5:
        case 8:
          statusStyle = styles.FindResource("IconService_Disabled") as Style;
          break;
        case 2:
        case 9:
          statusStyle = styles.FindResource("IconService_Start") as Style;
          break;
        default:
          statusStyle = styles.FindResource("IconStatusBarEvents_Blank") as Style;
          break;
      }

      return statusStyle;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return null;
    }
  }
}
