/*
 * Maps a service state to a named Style in the running WPF application's resources, for use as the
 * state icon. When there is no Application.Current it returns null without looking anything up.
 */
using System.Windows;
using Prisarex.Extensions;

namespace WindowsDashboard.Modules.Services.Controllers
{
    public static class ServiceController
    {
        public static Style GetServiceStateStyle(Enums.ServiceStates state)
        {
            if (Application.Current == null)
                return null;

            string styleName;

            switch (state)
            {
                case Enums.ServiceStates.Disabled:
                    styleName = "IconService_Disabled";
                    break;
                case Enums.ServiceStates.Stopped:
                    styleName = "DashboardTheme_ServiceStop";
                    break;
                case Enums.ServiceStates.Paused:
                    styleName = "DashboardTheme_ServicePause";
                    break;
                case Enums.ServiceStates.Running:
                    styleName = "DashboardTheme_ServiceStart";
                    break;
                // All four pending states share one pending style.
                case Enums.ServiceStates.StartPending:
                case Enums.ServiceStates.StopPending:
                case Enums.ServiceStates.ContinuePending:
                case Enums.ServiceStates.PausePending:
                    styleName = "IconService_Pending";
                    break;
                // Any other enum value gets the blank icon style.
                default:
                    styleName = "Icons_Blank";
                    break;
            }

            // FindResource throws if the key is not found, and the as cast yields null if the
            // resource found is not a Style.
            return Application.Current.FindResource(styleName) as Style;
        }
    }
}
