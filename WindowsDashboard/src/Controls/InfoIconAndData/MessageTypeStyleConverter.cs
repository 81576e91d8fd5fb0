/*
 * Maps a bound MessageType to an icon style. Error gets the error image style, while Info or any
 * other member gets the info style found before the switch. Converting back returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using WindowsDashboard.Controls.InfoIconAndData.Models;

namespace WindowsDashboard.Controls.InfoIconAndData
{
  public class MessageTypeStyleConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Unboxing cast: a null or differently typed value throws here.
      MessageType messageType = (MessageType)value;
      var style = Application.Current.FindResource("DashboardTheme_InfoImageStyle") as Style;

      switch (messageType)
      {
        case MessageType.Info:
          style = Application.Current.FindResource("DashboardTheme_InfoImageStyle") as Style;
          break;
        case MessageType.Error:
          style = Application.Current.FindResource("DashboardTheme_ErrorImageStyle") as Style;
          break;
      }

      return style;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return null;
    }
  }
}
