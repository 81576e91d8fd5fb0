/*
 * Picks an icon style from the application resources for an event type bound in XAML. Info, Warn,
 * Error, Critical and Audit each map to their own themed image style. Any other value keeps the
 * blank style that is looked up before the switch. Converting back returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using static WindowsDashboard.Enums;

namespace WindowsDashboard.Assets.Converters
{
  public class EventTypeStyleConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      EventTypes eventType = (EventTypes)value;
      var styles = Application.Current;
      // This is the default for event types the switch does not list. Application.FindResource
      // throws when a key is missing, so this key and every key below must exist in the app
      // resources.
      var eventTypeStyle = styles.FindResource("IconStatusBarEvents_Blank") as Style;

      switch (eventType)
      {
        case EventTypes.Info:
          eventTypeStyle = styles.FindResource("DashboardTheme_InfoImageStyle") as Style;
          break;
        case EventTypes.Warn:
          eventTypeStyle = styles.FindResource("DashboardTheme_WarningImageStyle") as Style;
          break;
        case EventTypes.Error:
          eventTypeStyle = styles.FindResource("DashboardTheme_ErrorImageStyle") as Style;
          break;
        case EventTypes.Critical:
          eventTypeStyle = styles.FindResource("DashboardTheme_CriticalImageStyle") as Style;
          break;
        case EventTypes.Audit:
          eventTypeStyle = styles.FindResource("DashboardTheme_SecurityImageStyle") as Style;
          break;
      }

      return eventTypeStyle;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return null;
    }
  }
}
