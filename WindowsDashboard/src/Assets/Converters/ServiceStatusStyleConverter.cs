/*
 * Chooses a service-state icon style by turning the bound value's text into an Enums.ServiceStates
 * member and switching on it. Disabled, Stopped, Paused and Running each get their own style, and
 * the four pending states share one pending icon. Anything else gets the blank icon. A null value
 * returns null, which leaves the target without a style; converting back also returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Prisarex.Extensions;

namespace WindowsDashboard.Assets.Converters
{
  public class ServiceStatusStyleConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
      {
        return null;
      }

      // The value is read through its ToString text, so any bound type works as long as that text
      // is something ToEnum accepts for a ServiceStates member.
      Enums.ServiceStates serviceStatus = value.ToString().ToEnum<Enums.ServiceStates>();
      var styles = Application.Current;
      Style serviceStateStyle;

      switch (serviceStatus)
      {
        case Enums.ServiceStates.Disabled:
          serviceStateStyle = styles.FindResource("IconService_Disabled") as Style;
          break;
        case Enums.ServiceStates.Stopped:
          serviceStateStyle = styles.FindResource("DashboardTheme_ServiceStop") as Style;
          break;
        case Enums.ServiceStates.Paused:
          serviceStateStyle = styles.FindResource("DashboardTheme_ServicePause") as Style;
          break;
        case Enums.ServiceStates.Running:
          serviceStateStyle = styles.FindResource("DashboardTheme_ServiceStart") as Style;
          break;
        case Enums.ServiceStates.StartPending:
        case Enums.ServiceStates.StopPending:
        case Enums.ServiceStates.ContinuePending:
        case Enums.ServiceStates.PausePending:
          serviceStateStyle = styles.FindResource("IconService_Pending") as Style;
          break;
        default:
          serviceStateStyle = styles.FindResource("Icons_Blank") as Style;
          break;
      }

      return serviceStateStyle;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return null;
    }
  }
}
