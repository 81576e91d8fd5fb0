/*
 * An empty view base that binds ScreenBase to IPerformanceModel; its parameterless constructor
 * adds nothing beyond what ScreenBase already does.
 */
using FirstFloor.ModernUI.Presentation;
using System.Runtime.CompilerServices;
using System.Windows;
using WindowsDashboard.Modules.Base.Views;
using WindowsDashboard.Modules.Performance.Models;
using WindowsDashboard.Modules.Performance.ViewModels;

namespace WindowsDashboard.Modules.Performance.Views
{
    public class PerformanceViewBase : ScreenBase<IPerformanceModel>
    {
        public PerformanceViewBase()
        {
        }
    }
}
